/*
 * Completes the level when the object named 风扇 is dragged so that its sprite bounds contain
 * needRemoveObj's position, which destroys needRemoveObj. Dragging anything else, or 风扇 away from
 * that target, counts an error, and so do taps and swipes. Separately, onFingerMove flags fast
 * moves over the touched object's sprite, and OnActEnd counts an error for any gesture that had
 * one.
 */
using UnityEngine;
using Lean.Touch;

public class Level_6 : BaseLevel
{
    bool hasMoved = false;
    int hitCount = 0;
    float passTime = 0;
    Vector3 currentPos;
    Vector3 lastPos;
    public GameObject needRemoveObj;
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("风扇"))
        {
            if (obj.GetComponent<SpriteRenderer>().bounds.Contains(needRemoveObj.transform.position))
            {

                Destroy(needRemoveObj);
                AnswerCorrect();
            } else
            {
                
                AnswerError(1);
            }
        } else
        {
            AnswerError(1);
        }
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        hitCount = 0;
        passTime = 0;
        hasMoved = false;
    }

    public void OnActEnd(GameObject obj, LeanFinger finger)
    {
        if (hasMoved)
        {
            AnswerError(1);
        }
    }
    public void onFingerMove(GameObject obj, LeanFinger finger)
    {
        currentPos = finger.GetWorldPosition(5, mainCamera);
        lastPos = finger.GetLastWorldPosition(5, mainCamera);

        // A move counts only when the finger travelled more than 0.8 world units since its last
        // position and ends inside the sprite; OnActStart resets hitCount and passTime, and they
        // are only added to here.
        if (Vector3.Distance(currentPos, lastPos) > 0.8f)
        {
            if (obj.GetComponent<SpriteRenderer>().bounds.Contains(currentPos))
            {
                hitCount++;
                hasMoved = true;
            }
        }
        passTime += Time.deltaTime;
    }
}
