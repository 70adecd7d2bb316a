/*
 * Cover level: dragging "布" so its pivot lies inside the face sprite's bounds snaps it onto the
 * face and wins. Misses, drags of other objects and taps each count one error.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_24 : BaseLevel
{
    public GameObject face;
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("布"))
        {
            if(face.GetComponent<SpriteRenderer>().bounds.Contains(obj.transform.position))
            {
                obj.transform.position = face.transform.position;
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
