/*
 * Requires the fruits to be tapped in array order; a wrong tap counts an error and restarts from
 * the first fruit, and tapping the last fruit completes the level.
 */
using UnityEngine;
using Lean.Touch;

public class Level_47 : BaseLevel
{
    public GameObject[] fruits;
    int currentIndex = 0;

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals(fruits[currentIndex].name))
        {
            currentIndex ++;
        }
        else
        {
            AnswerError(1);
            currentIndex = 0;
        }
        if (currentIndex >= fruits.Length)
        {
            AnswerCorrect();
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }
}
