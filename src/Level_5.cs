/*
 * Completes the level when the object named c is tapped; every other tap counts as an error, and
 * drags and swipes are ignored.
 */
using UnityEngine;
using Lean.Touch;

public class Level_5: BaseLevel
{
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("c"))
        {
            AnswerCorrect();
        } else
        {
            AnswerError(1);
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    
}
