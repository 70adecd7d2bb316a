/*
 * Rubbing level: fast finger moves over the object are counted, and a steady rate of them hides
 * the hole and wins. OnActStart resets the counters at each touch start, and onFingerMove gathers
 * hits and time. onDrag puts a dragged object back at the position saved by OnDragStart and counts
 * an error.
 */
using UnityEngine;
using Lean.Touch;
using System;

public class Level_18 : BaseLevel
{
    public GameObject hole;
    private Vector3 firstPos;
    private bool isFinished;
    private int hitCount;
    private float passTime;
    private Vector3 currentPos;
    private Vector3 lastPos;

    public void OnDragStart(GameObject obj, LeanFinger finger)
    {
        if(obj.GetComponent<Collider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
        {
            firstPos = obj.transform.localPosition;
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        obj.transform.localPosition = firstPos;
        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        hitCount = 0;
        passTime = 0;
        isFinished = false;
    }

    public void OnActEnd(GameObject obj, LeanFinger finger)
    {
        
    }

    public void onFingerMove(GameObject obj, LeanFinger finger)
    {
        if(isFinished == false)
        {
            currentPos = finger.GetWorldPosition(5, mainCamera);
            lastPos = finger.GetLastWorldPosition(5, mainCamera);
            // A move counts only if the finger jumped more than 0.4 world units since the last
            // frame and ended inside the object's collider.
            if(Vector3.Distance(currentPos, lastPos) > .4f)
            {
                if(obj.GetComponent<Collider2D>().bounds.Contains(currentPos))
                {
                    hitCount++;
                }
            }
            passTime += Time.deltaTime;
            Debug.Log("..........onFingerMove");
            // The rate test needs more than one second of move frames, and hitCount * 1f makes the
            // division floating point. For example, 6 hits over 1.2 s gives 5 per second and wins,
            // while 5 hits over 1.2 s does not.
            if(passTime > 1 && hitCount * 1f / passTime >= 5)
            {
                hole.SetActive(false);
                isFinished = true;
                AnswerCorrect();
            }
        }
    }
}
