/*
 * Completes the level when the object named 牛奶 is dragged within 0.5 units of the fixed world
 * point (-2.09, -3.48), which destroys it; any other drag, a miss or a tap counts an error.
 */
using UnityEngine;
using Lean.Touch;

public class Level_7 : BaseLevel
{
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("牛奶"))
        {
            if (Vector2.Distance(new Vector2(-2.09f, -3.48f), obj.transform.position) < 0.5f)
            {
                Destroy(obj);
                AnswerCorrect();
            } else
            {
                AnswerError(1);
            }
        } else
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
