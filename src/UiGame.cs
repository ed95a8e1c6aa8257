/*
 * Provides UI motion helpers through the static instan, which is set by the first instance to
 * wake. SpringyObj pulses a scale out and back. The Lerp moves ease an object toward a Transform,
 * and MoveTowarPos moves it at a fixed rate and then raises moveFinish. Each cancelable move type
 * owns one coroutine field, so a new call of that type stops the previous one, while
 * MoveLerfToPosNoStop starts an untracked move that nothing cancels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UiGame : MonoBehaviour
{
	public static UiGame instan;

    #region Move with finish
    public delegate void MoveFinishDelegate();
    public MoveFinishDelegate moveFinish;
    #endregion

    #region variable for move
    /// <summary>
    /// One slot each for MoveLerpToPos, MoveLerpToPosShop and MoveTowarPos, so moves of different
    /// types can run at once.
    /// </summary>
    Coroutine corotineMove, corotineMoveShop, coMove;
    #endregion


    private void Awake()
    {
        if (instan == null)
        {
			instan = this;
        }
    }


    //----------------------- Springy Obj ----------------------------
    public void SpringyObj(GameObject obj, Vector3 scaleMax, float speedScale = 0.2f)
    {

        StartCoroutine(StateText(obj, scaleMax, speedScale));

    }
    IEnumerator StateText(GameObject obj, Vector3 scaleMax, float speedScale)
    {
        // Always starts from scale 1 rather than the object's current scale, and it finishes at 1.
        Vector3 scaleStart = new Vector3(1, 1, obj.transform.localScale.z);
        float sx = scaleStart.x, sy = scaleStart.y;
        // Each loop stops as soon as either axis crosses its bound. With scaleMax 1.5 and speed
        // 0.2, the scale grows through about 1.2, 1.4 and 1.6, then shrinks back.
        while (sx < scaleMax.x && sy < scaleMax.y)
        {
            sx += speedScale;
            sy += speedScale;
            obj.transform.localScale = new Vector3(sx, sy, scaleStart.z);
            yield return null;
        }
        while (sx > scaleStart.x && sy > scaleStart.y)
        {
            sx -= speedScale;
            sy -= speedScale;
            obj.transform.localScale = new Vector3(sx, sy, scaleStart.z);
            yield return null;
        }

        // Snaps to exactly 1 whatever float rounding the shrink loop left.
        obj.transform.localScale = scaleStart;

    }
    //----------------------- Springy Obj ----------------------------

    #region Move
    public void MoveLerpToPos(GameObject obj_Move, Transform posTarget, float speed = 40)
    {
        if (corotineMove != null)
        {
            StopCoroutine(corotineMove);
        }
        corotineMove = StartCoroutine(MoveLerpToPos1(obj_Move.transform, posTarget, speed));
    }
    public void MoveLerfToPosNoStop(GameObject obj_Move, Transform posTarget, float speed)
    {
        StartCoroutine(MoveLerpToPos1(obj_Move.transform, posTarget, speed));
    }
    IEnumerator MoveLerpToPos1(Transform tra_Move, Transform posTarget, float speed)
    {

        // The default speed of 40 becomes 0.4, so each frame covers 40% of the remaining gap. The
        // target is read every frame, so a moving target is followed.
        speed /= 100;
        while (tra_Move.position != posTarget.position)
        {
            var positionMediate = Vector3.Lerp(tra_Move.position, posTarget.position, speed);
            // A step lost to float rounding (large coordinates) lands on the target, so the move ends.
            if (positionMediate == tra_Move.position) positionMediate = posTarget.position;
            tra_Move.position = positionMediate;
            yield return null;
        }
    }

    //---------------------------------------------
    public void MoveLerpToPosShop(GameObject obj_Move, Transform posTarget, float speed = 40)
    {
        if (corotineMoveShop != null)
        {
            StopCoroutine(corotineMoveShop);
        }
        corotineMoveShop = StartCoroutine(MoveLerpToPos1(obj_Move.transform, posTarget, speed));
    }

    public void MoveTowarPos(GameObject obj_Move, Transform posTarget, float speed)
    {
        if (coMove != null)
        {
            StopCoroutine(coMove);
        }
        coMove = StartCoroutine(MoveTowarPos1(obj_Move.transform, posTarget, speed, 0.99f));
    }
    IEnumerator MoveTowarPos1(Transform tra_Move, Transform posTarget, float speed = 10, float timeWaitStart = 0.99f)
    {

        // The wait before moving uses timeWaitStart, which MoveTowarPos always sets to 0.99.
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(timeWaitStart));
		// Requires an Animator on the moved object.
		tra_Move.gameObject.GetComponent<Animator>().SetBool("isMove",true);

        // A speed of 10 becomes 0.1 units per frame, with no deltaTime scaling.
        speed /= 100;
        while (tra_Move.position != posTarget.position)
        {
            // During the tutorial, with the item not enabled, the coroutine stops itself. This
            // frame's step still runs, the coroutine ends at the next yield, and moveFinish is not
            // raised.
            if (!Tutorial.instan.isTutorialFinish)
            {
                if (!Tutorial.instan.choseItemScript.isEnableItem)
                {
                    if (coMove != null)
                    {
                        StopCoroutine(coMove);
                    }
                }
            }
            tra_Move.position = Vector3.MoveTowards(tra_Move.position, posTarget.position, speed);

            yield return null;
        }
        // Arrival triggers a second wait before moveFinish fires.
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(timeWaitStart));
        if (moveFinish != null)
        {
            moveFinish();
        }
    }
    #endregion
}
