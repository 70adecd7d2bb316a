/*
 * Tap quiz: tapping the object named "正确答案" wins, a tap on any other object counts one error, and
 * drags and swipes are ignored.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_2 : BaseLevel
{
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("正确答案"))
        {
            AnswerCorrect();
        }
        else
        {
            AnswerError(1);
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    
}
