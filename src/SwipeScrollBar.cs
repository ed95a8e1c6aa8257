/*
 * Scrolls a map object along one axis, by dragging the map or its scrollbar thumb, and keeps the
 * two in step. It also routes short taps to InFormationInterface buttons. Update runs a shop gate,
 * Escape handling, tap detection and the thumb grab check. It then lets the thumb drive the map
 * (ChoseScrollBarToSwipe, then SetPosMap) or the map drive the thumb (ScrollMapTouchX or Y, then
 * SetPosScrollBar). The anchors are hard limits for the dragged map, while DownMove and UpMove
 * bound the band it eases back into once released.
 */
using System.Collections;
using UnityEngine;

public class SwipeScrollBar : MonoBehaviour
{
    public enum StypeSwipe
    {
        Horizontal,
        Vertical
    };
    public StypeSwipe stypeSwipe;
    [SerializeField]
    private float speed;
    [SerializeField]
    private float force;
    [SerializeField]
    private float epsilon = 0.01f;
    [SerializeField]
    private GameObject selectMapObject;
    [SerializeField]
    private Transform tra_DownAnchor;
    [SerializeField]
    private Transform tra_UpAnchor;
    [SerializeField]
    private Transform tra_DownMove;
    [SerializeField]
    private Transform tra_UpMove;
    [SerializeField]
    private Transform tra_ScrollBar;
    [SerializeField]
    private Transform tra_DownBGBar;
    [SerializeField]
    private Transform tra_UpBGBar;
    [SerializeField]
    private Camera cam;


    private Vector3 positionMouseDown;
    private Vector3 thisPos;
    /// <summary>
    /// Length of the map band between DownMove and UpMove; the next field is the bar length. Both
    /// are used as divisors, so each pair of points must be apart or positions become non-finite.
    /// </summary>
    private float disPosUpDown;
    private float distanBGBar;

    private RaycastHit hit;
    private Ray ray;

    /// <summary>
    /// Set from a press on the thumb until release; while set, the thumb drives the map.
    /// </summary>
    private bool isCheckClickScrollBar;
    /// <summary>
    /// Offset from pointer to thumb along the axis at grab time, so the thumb does not jump under
    /// the pointer. A thumb at x 2 grabbed at 1.7 gives 0.3, and a pointer at 2.5 then puts the
    /// thumb at 2.8.
    /// </summary>
    private float disMouseToSBar;
    private Vector3 posMouseClick;
    /// <summary>
    /// 0 means normal input, 1 means the shop is open, and 2 means the shop closed less than 0.5
    /// real seconds ago. Input is ignored in states 1 and 2.
    /// </summary>
    private int offShop = 0;

    /// <summary>
    /// Pointer-to-map offsets on each axis, so a drag keeps the grabbed spot under the pointer.
    /// </summary>
    private float yFloat;
    private float xFloat;
    /// <summary>
    /// Last seen touch count; a change rebases the offset, so adding or lifting a finger does not
    /// make the map jump.
    /// </summary>
    private int touchIndex;

    void Start()
    {
        disPosUpDown = Vector2.Distance(tra_DownMove.position, tra_UpMove.position);
        distanBGBar = Vector2.Distance(tra_DownBGBar.position, tra_UpBGBar.position);
    }

    void Update()
    {
        if (ShopController.instan.isShopOn)
        {
            offShop = 1;
            return;
        }
        else if (offShop == 1)
        {
            // The first frame after the shop closes starts the real-time wait; that frame and the
            // wait still skip all input.
            offShop = 2;
            StartCoroutine(WaiteForResetIsShop());
            return;
        }
        else if (offShop == 2)
        {
            return;
        }

        if (Input.GetKey(KeyCode.Escape) && BoardInformation.instan.gameObject.activeInHierarchy)
        {
            BoardInformation.instan.OnOffBoardInfor(false);
        }

        if (Input.GetMouseButtonDown(0))
        {
            posMouseClick = cam.ScreenToWorldPoint(Input.mousePosition);
        }

        // A release within 0.1 world units of the press counts as a tap; longer moves are drags.
        // Physics.Raycast only hits 3D colliders.
        if (Input.GetMouseButtonUp(0) && Vector3.Distance(posMouseClick, cam.ScreenToWorldPoint(Input.mousePosition)) < 0.1f)
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.GetComponent<InFormationInterface>() != null)
                {
                    CallSoundPlaySingle(BoardInformation.instan.clip_ClickDown);
                    hit.collider.gameObject.GetComponent<InFormationInterface>().DisplayInfomation();
                }
            }
        }

        if (Input.GetMouseButtonDown(0) && !isCheckClickScrollBar)
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == this.tra_ScrollBar.gameObject)
                {
                    isCheckClickScrollBar = true;
                    Vector3 pos= cam.ScreenToWorldPoint(Input.mousePosition);
                    if (stypeSwipe == StypeSwipe.Horizontal)
                    {
                        // The offset is measured on the scroll axis only; the other axis is later
                        // copied from the thumb.
                        disMouseToSBar = tra_ScrollBar.position.x - pos.x;
                    }
                    else
                    {
                        disMouseToSBar = tra_ScrollBar.position.y - pos.y;
                    }
                    if (force > 0)
                    {
                        // A negative force makes the release fling move the map against the
                        // pointer. That matches SetPosMap, where moving the thumb toward the up
                        // end moves the map away from UpMove.
                        force = -force;
                    }
                }
                else if (force < 0)
                {
                    // A press that misses the thumb restores a positive force, so map drags fling
                    // with the pointer.
                    force = -force;
                }
            }
            else if (force < 0)
            {
                force = -force;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // This is cleared before the branch below, so on the release frame the map-drag path
            // runs and applies the fling.
            isCheckClickScrollBar = false;
        }

        if (isCheckClickScrollBar)
        {
            ChoseScrollBarToSwipe();
        }
        else
        {
            if (stypeSwipe == StypeSwipe.Horizontal)
            {
                ScrollMapTouchX();
            }
            else
            {
                ScrollMapTouchY();
            }
            SetPosScrollBar();
        }
    }

    private IEnumerator WaiteForResetIsShop()
    {
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));
        offShop = 0;
    }

    private void SetPosScrollBar()
    {
        if (tra_ScrollBar != null)
        {
            Vector3 tScrollBar = tra_ScrollBar.transform.position;
            Vector3 posMap = selectMapObject.transform.position;
            // Vector2.Distance is unsigned and includes the other axis, so this mapping relies on
            // the map moving only along the scroll axis.
            float distancePosMapUp = Vector2.Distance(tra_UpMove.position, posMap);

            if (stypeSwipe == StypeSwipe.Horizontal)
            {
                if(posMap.x > tra_DownMove.position.x && posMap.x < tra_UpMove.position.x)
                {
                    // Inside the band, the thumb sits at the bar's down end plus the bar length
                    // times the map's share of distance from UpMove. Take UpMove at x 0, DownMove
                    // at -10 and a bar from -2 to 2: a map at -2.5 is 2.5 from UpMove, giving -2 +
                    // 4 * 0.25 = -1.
                    tra_ScrollBar.transform.position = new Vector3(tra_DownBGBar.transform.position.x + distanBGBar * distancePosMapUp / disPosUpDown,
                                                                tScrollBar.y, tScrollBar.z);
                }
                else if(posMap.x < tra_DownMove.position.x)
                {
                    // Past DownMove the thumb pins near the up end, and past UpMove near the down
                    // end. A map exactly on a bound matches no branch and leaves the thumb where
                    // it is.
                    tra_ScrollBar.transform.position = new Vector3(tra_UpBGBar.position.x - epsilon,
                                                                tScrollBar.y, tScrollBar.z);
                }
                else if(posMap.x > tra_UpMove.position.x)
                {
                    tra_ScrollBar.transform.position = new Vector3(tra_DownBGBar.position.x + epsilon,
                                                                   tScrollBar.y, tScrollBar.z);
                }
            }
            else
            {
                if(posMap.y > tra_DownMove.position.y && posMap.y < tra_UpMove.position.y)
                {
                    tra_ScrollBar.transform.position = new Vector3(tScrollBar.x,
                                                                tra_DownBGBar.transform.position.y + distanBGBar * distancePosMapUp / disPosUpDown, tScrollBar.z);
                }
                else if(posMap.y < tra_DownMove.position.y)
                {
                    tra_ScrollBar.transform.position = new Vector3(tScrollBar.x,
                                                                tra_UpBGBar.position.y - epsilon, tScrollBar.z);
                }
                else if(posMap.y > tra_UpMove.position.y)
                {
                    tra_ScrollBar.transform.position = new Vector3(tScrollBar.x,
                                                                tra_DownBGBar.position.y + epsilon, tScrollBar.z);
                }
            }
        }
    }

    private void ChoseScrollBarToSwipe()
    {
        Vector3 posMouse= cam.ScreenToWorldPoint(Input.mousePosition);
        // The thumb's depth is kept, so the 3D distance in SetPosMap measures only along the bar.
        posMouse.z = tra_ScrollBar.position.z;
        if (stypeSwipe == StypeSwipe.Horizontal)
        {
            posMouse.x += disMouseToSBar;
            if (posMouse.x > tra_UpBGBar.position.x)
            {
                // The thumb is clamped to epsilon inside the bar ends, so it never leaves its
                // track.
                posMouse.x = tra_UpBGBar.position.x - epsilon;
            }
            else if (posMouse.x < tra_DownBGBar.position.x)
            {
                posMouse.x = tra_DownBGBar.position.x + epsilon;
            }
            posMouse.y = tra_ScrollBar.position.y;
        }
        else
        {
            posMouse.y += disMouseToSBar;
            if (posMouse.y > tra_UpBGBar.position.y)
            {
                posMouse.y = tra_UpBGBar.position.y - epsilon;
            }
            else if (posMouse.y < tra_DownBGBar.position.y)
            {
                posMouse.y = tra_DownBGBar.position.y + epsilon;
            }
            posMouse.x = tra_ScrollBar.position.x;
        }
        tra_ScrollBar.position = posMouse;
        // The map is moved after the thumb, from the thumb's final clamped position.
        SetPosMap();
    }

    private void SetPosMap()
    {
        Vector3 posMap = selectMapObject.transform.position;

        Vector3 tScrollBar= tra_ScrollBar.transform.position;
        float distanceSBarOnBQ = Vector3.Distance(tScrollBar, tra_DownBGBar.position);

        if (stypeSwipe == StypeSwipe.Horizontal)
        {
            // This is the inverse of SetPosScrollBar. With UpMove at 0, a band of 10 and a bar of
            // 4, a thumb at -1 is 1 from the down end, so the map goes to 0 - 1 * 10 / 4 = -2.5.
            posMap.x = tra_UpMove.position.x - distanceSBarOnBQ * disPosUpDown / distanBGBar;
        }
        else
        {
            posMap.y = tra_UpMove.position.y - distanceSBarOnBQ * disPosUpDown / distanBGBar;
        }

        selectMapObject.transform.position = posMap;
    }

    private void ScrollMapTouchX()
    {
        Vector3 posIput= cam.ScreenToWorldPoint(Input.mousePosition);
        // A finger added or lifted re-bases the offset instead of snapping the map.
        if (Input.touchCount != touchIndex)
        {
            touchIndex = Input.touchCount;
            xFloat = posIput.x - selectMapObject.transform.position.x;
        }

        if (Input.GetMouseButton(0))
        {
            // The map follows the pointer only while strictly between the anchors. Past one it
            // stops, and CheckPosAnchorX pushes it 0.1 back inside so dragging can resume next
            // frame.
            if (selectMapObject.transform.position.x > tra_DownAnchor.position.x)
            {
                if (selectMapObject.transform.position.x < tra_UpAnchor.transform.position.x)
                {
                    selectMapObject.transform.position = new Vector3(posIput.x - xFloat,
                        selectMapObject.transform.position.y,
                        selectMapObject.transform.transform.position.z);
                }
            }
        }
        else
        {
            // While released, the offset is updated every frame, so the next press starts without
            // a jump. Outside the band, the map eases back a little each frame.
            xFloat = posIput.x - selectMapObject.transform.position.x;
            if (selectMapObject.transform.position.x > tra_UpMove.position.x || selectMapObject.transform.position.x < tra_DownMove.position.x)
            {
                CheckPosMapX();
            }
        }

        CheckPosAnchorX();

        if (Input.GetMouseButtonUp(0))
        {
            if (selectMapObject.transform.position.x > tra_DownAnchor.position.x)
            {
                if (selectMapObject.transform.position.x < tra_UpAnchor.transform.position.x)
                {
                    // The fling takes the raw Mouse X axis of the release frame, times force, as
                    // the velocity of the map's Rigidbody2D.
                    selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Input.GetAxisRaw("Mouse X") * force, 0);
                }
            }
        }
    }

    private void ScrollMapX()
    {
        Vector3 posIput = cam.ScreenToWorldPoint(Input.mousePosition);

        if (Input.GetMouseButton(0))
        {
            if (selectMapObject.transform.position.x > tra_DownAnchor.position.x)
            {
                if (selectMapObject.transform.position.x < tra_UpAnchor.transform.position.x)
                {
                    selectMapObject.transform.position = new Vector3(posIput.x - xFloat,
                        selectMapObject.transform.position.y,
                        selectMapObject.transform.transform.position.z);
                }
            }
        }
        else
        {
            xFloat = posIput.x - selectMapObject.transform.position.x;
            if (selectMapObject.transform.position.x > tra_UpMove.position.x || selectMapObject.transform.position.x < tra_DownMove.position.x)
            {
                CheckPosMapX();
            }
        }

        CheckPosAnchorX();

        if (Input.GetMouseButtonUp(0))
        {
            if (selectMapObject.transform.position.x > tra_DownAnchor.position.x)
            {
                if (selectMapObject.transform.position.x < tra_UpAnchor.transform.position.x)
                {
                    selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Input.GetAxisRaw("Mouse X") * force, 0);
                }
            }
        }
    }

    private void CheckPosAnchorX()
    {
        if (selectMapObject.transform.position.x < tra_DownAnchor.position.x)
        {
            Vector3 pos = selectMapObject.transform.position;
            // The map is clamped 0.1 inside the anchor, so the strict between-anchors test in the
            // drag code passes again.
            selectMapObject.transform.position = new Vector3(tra_DownAnchor.position.x + 0.1f, pos.y, pos.z);
        }
        else if (selectMapObject.transform.position.x > tra_UpAnchor.position.x)
        {
            Vector3 pos = selectMapObject.transform.position;
            selectMapObject.transform.position = new Vector3(tra_UpAnchor.position.x - 0.1f, pos.y, pos.z);
        }
    }

    private void CheckPosMapX()
    {
        if (selectMapObject.transform.position.x < tra_DownMove.position.x)
        {
            // The easing target is the band bound the map has crossed.
            MoveFlowPos(tra_DownMove.position);
        }
        else if (selectMapObject.transform.position.x > tra_UpMove.position.x)
        {
            MoveFlowPos(tra_UpMove.position);
        }
    }


    private void ScrollMapTouchY()
    {
        Vector3 posIput = cam.ScreenToWorldPoint(Input.mousePosition);
        if (Input.touchCount != touchIndex)
        {
            touchIndex = Input.touchCount;
            // Same scheme as ScrollMapTouchX on the y axis; the fling uses the Mouse Y axis.
            yFloat = posIput.y - selectMapObject.transform.position.y;
        }

        if (Input.GetMouseButton(0))
        {
            if (selectMapObject.transform.position.y < tra_UpAnchor.transform.position.y)
            {
                if (selectMapObject.transform.position.y > tra_DownAnchor.position.y)
                {
                    selectMapObject.transform.position = new Vector3(selectMapObject.transform.position.x,
                    posIput.y - yFloat,
                    selectMapObject.transform.transform.position.z);
                }
            }
        }
        else
        {
            yFloat = posIput.y - selectMapObject.transform.position.y;
            if (selectMapObject.transform.position.y > tra_UpMove.position.y || selectMapObject.transform.position.y < tra_DownMove.position.y)
            {
                CheckPosMapY();
            }
        }

        CheckPosAnchorY();

        if (Input.GetMouseButtonUp(0))
        {
            if (selectMapObject.transform.position.y < tra_UpAnchor.transform.position.y)
            {
                if (selectMapObject.transform.position.y > tra_DownAnchor.position.y)
                {
                    selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, Input.GetAxisRaw("Mouse Y") * force);
                }
            }
        }
    }

    private void ScrollMapY()
    {
        Vector3 posIput = cam.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButton(0))
        {
            if (selectMapObject.transform.position.y < tra_UpAnchor.transform.position.y)
            {
                if (selectMapObject.transform.position.y > tra_DownAnchor.position.y)
                {
                    selectMapObject.transform.position = new Vector3(selectMapObject.transform.position.x,
                    posIput.y - yFloat,
                    selectMapObject.transform.transform.position.z);
                }
            }
        }
        else
        {
            yFloat = posIput.y - selectMapObject.transform.position.y;
            if (selectMapObject.transform.position.y > tra_UpMove.position.y || selectMapObject.transform.position.y < tra_DownMove.position.y)
            {
                CheckPosMapY();
            }
        }

        CheckPosAnchorY();

        if (Input.GetMouseButtonUp(0))
        {
            if (selectMapObject.transform.position.y < tra_UpAnchor.transform.position.y)
            {
                if (selectMapObject.transform.position.y > tra_DownAnchor.position.y)
                {
                    selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, Input.GetAxisRaw("Mouse Y") * force);
                }
            }
        }
    }

    private void CheckPosAnchorY()
    {
        // Mirrors CheckPosAnchorX on y, with the same 0.1 margin.
        if (selectMapObject.transform.position.y > tra_UpAnchor.position.y)
        {
            Vector3 pos = selectMapObject.transform.position;
            selectMapObject.transform.position = new Vector3(pos.x, tra_UpAnchor.position.y - 0.1f, pos.z);
        }
        else if (selectMapObject.transform.position.y < tra_DownAnchor.position.y)
        {
            Vector3 pos = selectMapObject.transform.position;
            selectMapObject.transform.position = new Vector3(pos.x, tra_DownAnchor.position.y + 0.1f, pos.z);
        }
    }

    private void CheckPosMapY()
    {
        if (selectMapObject.transform.position.y < tra_DownMove.position.y)
        {
            MoveFlowPos(tra_DownMove.position);
        }
        else if (selectMapObject.transform.position.y > tra_UpMove.position.y)
        {
            MoveFlowPos(tra_UpMove.position);
        }
    }

    private void MoveFlowPos(Vector3 posTarget)
    {
        // The velocity is cleared so a running fling cannot work against the easing. With speed 5,
        // each frame closes 10% of the remaining gap, with no deltaTime scaling.
        selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        selectMapObject.transform.position = Vector3.Lerp(selectMapObject.transform.position, posTarget, 0.02f * speed);
    }

    private void CallSoundPlaySingle(AudioClip c)
    {
        // Plays the clip through the scene sound object's PlaySingle.
        SoundSceneBegin.instan.PlaySingle(c);
    }
}
