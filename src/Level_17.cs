/*
 * Long-press level: OnActStart resets the timer when the first finger lands, and OnHoldOn adds
 * each frame's time for finger index 0. After five seconds of total hold, the held object takes
 * the circle sprite and the answer counts.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_17 : BaseLevel
{
    public Sprite circle;
    private float passedTime;
    private bool isFinished;

    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        if(LeanTouch.Fingers.Count == 1)
        {
            passedTime = 0;
        }
    }

    public void OnHoldOn(GameObject obj, LeanFinger finger)
    {
        if(isFinished == false)
        {
            if(finger.Index == 0)
            {
                passedTime += Time.deltaTime;
                if(passedTime >= 5)
                {
                    // isFinished stops later hold frames from calling AnswerCorrect again.
                    isFinished = true;
                    obj.GetComponent<SpriteRenderer>().sprite = circle;
                    AnswerCorrect();
                }
            }
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    
}
