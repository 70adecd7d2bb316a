/*
 * Completes the level when onUnvisable reports the object named 小乌龟. Drags snap the object back to
 * where OnDragStart recorded it and count errors, and every tap counts an error too.
 */
using UnityEngine;
using Lean.Touch;

public class Level_56 : BaseLevel
{
    Vector3 startPos;

    public void OnDragStart(GameObject obj, LeanFinger finger)
    {
        if (obj.GetComponent<Collider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
        {
            startPos = obj.transform.position;
        }
    }
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        obj.transform.position = startPos;
        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    public void onUnvisable(GameObject obj)
    {
        if ("小乌龟".Equals(obj.name))
        {
            AnswerCorrect();
        }
    }
}
