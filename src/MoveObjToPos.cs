/*
 * Moves one randomly chosen object, or two, among a set of siblings toward a target, optionally
 * scaling it along the way. It can then hide the object or its parent and bring it back at a new
 * random spot. Awake uses static indices shared by all instances to decide which siblings stay
 * active, and it can start a move at once. Every StartMove overload feeds one coroutine slot, so a
 * new move cancels the running one. When the move arrives, the coroutine runs the callback and
 * then applies the finish rule from typeMoveObj. Reborn objects loop by starting another move that
 * ends with them switched off again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveObjToPos : MonoBehaviour
{
    #region variable
    [SerializeField] private TypeMoveObj typeMoveObj;       //typeMove
    [SerializeField] private bool isAutoReborn = true;      //Auto Reborn
    [SerializeField] private float speedMove = 0.3f;        //speed move to pos
    /// <summary>
    /// Divided by 200 and 300 to give the distances 15 and 10 that are passed to GetPosPlugin.
    /// </summary>
    private float MapBackGroundOut = 3000;       //map background
    [SerializeField] private float timeDelayMin;            //timeDelayMin
    [SerializeField] private float timeDelayMax;            //timeDelayMax
    [SerializeField] private Transform traPosTarget;        //Target
    private Vector3 posTarget;                              //now target
    private Vector3 posThisWhenNotMove;                     //Pos When not Move
    private Vector3 posToMove;
    private Coroutine corMove;
    private bool isScale;
    private float scaleStart;
    private float scaleEnd;
    private float speedScale;
    #endregion


    /// <summary>
    /// Static and set by the first instance to wake. After that they are not reset in this class,
    /// so every later sibling compares against the same two picks.
    /// </summary>
    static int indexRandomToSetOn = -1;
    static int indexRandomToSetOn2 = -1;
    void Awake()
    {
        if (indexRandomToSetOn==-1)
        {
            // Both picks fall in [0, childCount). They may be equal, which leaves only one sibling
            // active. With 5 children and picks 1 and 3, children 1 and 3 stay on and the others
            // are switched off.
            indexRandomToSetOn = Random.Range(0, this.transform.parent.childCount);
            indexRandomToSetOn2 = Random.Range(0, this.transform.parent.childCount);
        }
        if (indexRandomToSetOn != this.transform.GetSiblingIndex()
                   && indexRandomToSetOn2 != this.transform.GetSiblingIndex())
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            if (traPosTarget != null)
            {
                // Without traPosTarget, posTarget keeps Vector3's default of zero unless an
                // overload supplies a target.
                posTarget = traPosTarget.position;
            }
            posThisWhenNotMove = transform.position;
            posToMove = posThisWhenNotMove;

            if (typeMoveObj.typeMoveStart == TypeMoveStart.stratMoveStart)
            {
                if (typeMoveObj.typeMoveFinish == TypeMoveFnish.noOff)
                {
                    if (!isAutoReborn)
                    {
                        StartMove(false);
                    }
                    else
                    {
                        // Auto-reborn objects aim at a point built from a random map position and
                        // the distance 3000/200 = 15, instead of the inspector target.
                        StartMove(false, GetPosPlugin.PosFlightAppear(PosRandomInMap(), MapBackGroundOut / 200));
                    }

                }
                else
                {
                    if (!isAutoReborn)
                    {
                        StartMove(true);
                    }
                    else
                    {
                        StartMove(true, GetPosPlugin.PosFlightAppear(PosRandomInMap(), MapBackGroundOut / 200));
                    }

                }
            }
        }
            
    }
    #region method

    //*************************************** Start Move
    public void StartMove(bool _isOffThisWhenComeTarget, System.Action _callBack = null)
    {
        // Stops any move in progress so two coroutines never fight over the position.
        if (corMove != null)
        {
            StopCoroutine(corMove);
        }
        posToMove = posTarget;
        corMove = StartCoroutine(MoveToPosTarget(_isOffThisWhenComeTarget,_callBack));
    }

    //start move with custom pos
    public void StartMove(bool _isOffThisWhenComeTarget, Vector3 _posTarget, System.Action _callBack = null)
    {
        posTarget = _posTarget;

        StartMove(_isOffThisWhenComeTarget, _callBack);
    }
    public void StartMove(bool _isOffThisWhenComeTarget, Vector3 _posTarget, float _scaleStart, float _scaleEnd, float _speedScale, System.Action _callBack = null)
    {
        // isScale is not cleared anywhere in this class, so later moves from any overload keep
        // scaling between the stored start and end values.
        isScale = true;
        scaleStart = _scaleStart;
        scaleEnd = _scaleEnd;
        speedScale = _speedScale;
        this.transform.localScale = new Vector3(_scaleStart, _scaleStart, this.transform.localScale.z);
        StartMove(_isOffThisWhenComeTarget, _posTarget, _callBack);
    }

    /// <summary>
    /// Each branch steps once per frame without deltaTime, so the speed depends on frame rate. Each
    /// loop ends only when the position equals posToMove under Unity's approximate Vector3
    /// equality.
    /// </summary>
    IEnumerator MoveToPosTarget(bool _isOffThisWhenComeTarget, System.Action _callBack = null)
    {
        if (typeMoveObj.typeMoving == TypeMoving.Lerp)
        {
            if (!isScale)
            {
                while (this.transform.position != posToMove)
                {
                    // Covers the fraction speedMove of the remaining gap per frame. At 0.3, a gap
                    // of 10 becomes 7, then 4.9, shrinking until equality holds.
                    transform.position = Vector3.Lerp(transform.position, posToMove, speedMove);
                    
                    yield return null;
                }
            }
            else
            {
                var scale = scaleStart;
                while (this.transform.position != posToMove)
                {
                    transform.position = Vector3.Lerp(transform.position, posToMove, speedMove);
                    // Scale eases the same way, but the loop ends on position alone, so scale may
                    // stop short of scaleEnd.
                    scale = Mathf.Lerp(scale, scaleEnd, speedScale);
                    this.transform.localScale = new Vector3(scale, scale, this.transform.localScale.z);
                    yield return null;
                }
            }        
        }
        else
        {
            if (!isScale)
            {
                while (this.transform.position != posToMove)
                {
                    // Moves a fixed speedMove units per frame. At 0.3, a gap of 3 takes 10 frames.
                    transform.position = Vector3.MoveTowards(transform.position, posToMove, speedMove);
                    yield return null;
                }
            }
            else
            {
                var scale = scaleStart;
                while (this.transform.position != posToMove)
                {
                    transform.position = Vector3.MoveTowards(transform.position, posToMove, speedMove);
                    scale = Mathf.MoveTowards(scale, scaleEnd, speedScale);
                    this.transform.localScale = new Vector3(scale, scale, this.transform.localScale.z);
                    yield return null;
                }
            }  
        }

        // The callback runs before any deactivation below.
        if (_callBack != null)
        {
            _callBack();
        }
        
        // Switching off needs both a finish type other than noOff and the caller's flag.
        if (typeMoveObj.typeMoveFinish != TypeMoveFnish.noOff && _isOffThisWhenComeTarget)
        {
            if(typeMoveObj.typeMoveFinish == TypeMoveFnish.thisObjOff)
            {
                this.gameObject.SetActive(false);
                if (isAutoReborn)
                {
                    // The reborn is scheduled after a random delay between timeDelayMin and
                    // timeDelayMax.
                    Invoke("RebornThisObj", Random.Range(timeDelayMin, timeDelayMax));
                }
            }
            else
            {
                // Every other finish type hides the whole parent group instead of this object.
                this.transform.parent.gameObject.SetActive(false);
            }
                       
        }
    }

    private void RebornThisObj()
    {
        this.gameObject.SetActive(true);
        var _posThis = PosRandomInMap();
        // The new target uses the distance 15, and the start point from PosC uses 3000/300 = 10.
        var _posSet = GetPosPlugin.PosFlightAppear(_posThis, MapBackGroundOut/200);
        var _posC = GetPosPlugin.PosC(_posSet, _posThis,MapBackGroundOut/300);
        transform.position = _posC;
        // Passing true makes a thisObjOff object hide and reschedule itself again on arrival, so
        // it cycles.
        StartMove(true,_posSet);
    }
    #endregion
    #region method
    Vector3 PosRandomInMap()
    {
        float MaxX = 4, MaxY = 4;
        // Returns x and y drawn from -4 to 4 on the z = 0 plane.
        return new Vector3(Random.Range(-MaxX,MaxX), Random.Range(-MaxY, MaxY), 0);
    }
    #endregion
}
