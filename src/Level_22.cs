/*
 * Hold timer: OnActStart resets the time when only one finger is down, and OnHoldOn adds frame
 * time for finger index 0. Once five seconds are reached, the number object is shown and the
 * answer counts.
 */
using UnityEngine;
using Lean.Touch;
using System;

public class Level_22 : BaseLevel
{
    private float passedTime;
    public GameObject number;

    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        if(LeanTouch.Fingers.Count == 1)
        {
            passedTime = 0;
        }
    }

    public void OnHoldOn(GameObject obj, LeanFinger finger)
    {
        // Only finger index 0 adds time, so extra fingers do not speed up the timer.
        if(finger.Index == 0)
        {
            passedTime += Time.deltaTime;
            if(passedTime >= 5)
            {
                number.SetActive(true);
                AnswerCorrect();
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
