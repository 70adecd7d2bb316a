/*
 * Feeding level: dropping "鱼" with its position inside the mouth collider removes it and wins.
 * Other drags do nothing, and taps count an error.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_23 : BaseLevel
{
    public GameObject mouth;

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("鱼"))
        {
            if(mouth.GetComponent<Collider2D>().bounds.Contains(obj.transform.position))
            {
                Destroy(obj);
                AnswerCorrect();
            }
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
