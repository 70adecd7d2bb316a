/*
 * Completes the level after the first finger has been held for three seconds in total, hiding up
 * and showing down at that moment; every tap counts an error.
 */
using UnityEngine;
using Lean.Touch;

public class Level_55 : BaseLevel
{
    public GameObject down;
    public GameObject up;
    float passedTime;
    bool isFinished = false;

    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        // The timer resets only when a single finger is down, so a second finger touching does not
        // restart the count.
        if (LeanTouch.Fingers.Count == 1)
        {
            passedTime = 0;
        }
    }

    public void OnHoldOn(GameObject obj, LeanFinger finger)
    {
        if (!isFinished)
        {
            // Only finger index 0 adds time, so extra fingers do not speed the count up.
            if (finger.Index == 0)
            {
                passedTime += Time.deltaTime;
                if (passedTime >= 3)
                {
                    isFinished = true;
                    down.SetActive(true);
                    up.SetActive(false);
                    AnswerCorrect();
                }

            }
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }
}
