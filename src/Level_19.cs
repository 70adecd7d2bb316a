/*
 * Repeated-press level: each touch that starts inside the collider of "门" adds to a count, and the
 * fifth one swaps its sprite and wins. Drags count an error, while taps count one only on "猪" or
 * "猪字".
 */
using UnityEngine;
using Lean.Touch;
using System;

public class Level_19 : BaseLevel
{
    public Sprite pig;
    private int tapCount;
    private bool isFinished;

    public void onActStart(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("门"))
        {
            // isFinished stops presses after the win from counting.
            if(obj.GetComponent<Collider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)) && isFinished == false)
            {
                tapCount++;
                if(tapCount >= 5)
                {
                    obj.GetComponent<SpriteRenderer>().sprite = pig;
                    isFinished = true;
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
        if(obj.name.Equals("猪") || obj.name.Equals("猪字"))
        {
            AnswerError(1);
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    
}
