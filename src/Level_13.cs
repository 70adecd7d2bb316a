/*
 * Drag puzzle: when the object named "黄色" is dragged to within one world unit of the blue object,
 * or "蓝色" is dragged to within one unit of the yellow renderer, the blue object is removed, yellow
 * takes the green sprite and the answer counts as correct. Any other drag, a miss or a tap counts
 * one error.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_13 : BaseLevel
{
    public Sprite green;
    public GameObject blue;
    public SpriteRenderer yellow;

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("黄色"))
        {
            // Distance is between world positions: 0.8 apart passes, while exactly 1.0 apart
            // counts as an error.
            if (Vector3.Distance(obj.transform.position, blue.transform.position) < 1)
            {
                Destroy(blue);
                yellow.sprite = green;
                AnswerCorrect();
            }
            else
            {
                AnswerError(1);
            }
        }
        else if (obj.name.Equals("蓝色"))
        {
            if (Vector3.Distance(obj.transform.position, yellow.transform.position) < 1)
            {
                Destroy(blue);
                yellow.sprite = green;
                AnswerCorrect();
            }
            else
            {
                AnswerError(1);
            }
        }
        else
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
        
    }

    
}
