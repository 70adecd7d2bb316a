/*
 * Succeeds once every hat has left its parent's origin. Each drag rechecks all hats, and it
 * removes the dragged object if its name matches a hat that is already clear.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_14 : BaseLevel
{
    public Transform[] hats;
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        bool correct = true;
        for (int i = 0; i < hats.Length; ++i)
        {
            // A hat still within 0.5 local units of its parent's origin, e.g. at (0.3, 0.2), keeps
            // the level unsolved. Destroyed hats compare equal to null and are skipped.
            if (hats[i] != null && Vector3.Distance(hats[i].localPosition, Vector3.zero) < .5f)
            {
                correct = false;
            }
            else if (hats[i] != null && obj.name.Equals(hats[i].name))
            {
                Destroy(obj);
                
            }
        }
        if(correct)
        {
            AnswerCorrect();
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
