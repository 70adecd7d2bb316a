/*
 * Battery removal level: after each drag it checks every remaining battery and wins once none
 * overlaps its parent's box collider. It destroys the dragged object when it is a battery already
 * clear of its parent. Taps and swipes count errors.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_3 : BaseLevel
{
    public GameObject[] batterys;
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        bool correct = true;
        for(int i=0; i<batterys.Length; ++i)
        {
            if(batterys[i] != null)
            {
                // Batteries destroyed earlier compare equal to null and are skipped, and any
                // battery still touching its parent blocks the win.
                if (batterys[i].GetComponent<BoxCollider2D>().bounds.Intersects(batterys[i].transform.parent.GetComponent<BoxCollider2D>().bounds))
                {
                    correct = false;
                }
                else if(batterys[i] != null && obj.name.Equals(batterys[i].name))
                {
                    Destroy(obj);
                }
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
        AnswerError(1);
    }
}
