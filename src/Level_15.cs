/*
 * Drag-to-zone check: the object named "红彤彤" wins when dropped inside a box around its parent's
 * origin. Dragging any other object, or tapping, counts an error.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_15 : BaseLevel
{

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("红彤彤"))
        {
            // The box is |x| < 0.3 and |y| < 0.6 in local units. A drop of "红彤彤" outside it gives
            // neither a win nor an error.
            if (Mathf.Abs(obj.transform.localPosition.x) < .3f && Mathf.Abs(obj.transform.localPosition.y) < .6f)
            {
                AnswerCorrect();
                return;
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
