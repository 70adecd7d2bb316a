/*
 * Runs a two-step drag puzzle: the object named 微信 must be dropped onto the whiteHand sprite
 * first, and only after that the object named 支付, which completes the level. OnActStart records
 * where a touched object sits so that onDrag can snap it back after a wrong drop, and every tap
 * counts as an error.
 */
using UnityEngine;
using Lean.Touch;

public class Level_45 : BaseLevel
{

    public SpriteRenderer whiteHand;
    Vector3 firstPos;
    /// <summary>
    /// Holds 0 until 微信 has been dropped on whiteHand, then 1; the 支付 drop is accepted only when it
    /// is 1.
    /// </summary>
    int state;
    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        // firstPos is stored only when the collider under the finger belongs to this same object,
        // so a press that starts over another collider keeps the previous value.
        Collider2D col = Physics2D.OverlapPoint(finger.GetWorldPosition(5, mainCamera));
        if (col != null)
        {
            if (col.gameObject.GetInstanceID() == obj.GetInstanceID())
            {
                firstPos = obj.transform.localPosition;
            }
        }
    }
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("微信图标") || obj.name.Equals("手拿手机"))
        {
            obj.transform.localPosition = firstPos;
            AnswerError(1);
        }
        else if (obj.name.Equals("微信"))
        {
            // The test uses the dragged object's pivot position, not its whole sprite, against the
            // hand sprite's world bounds.
            if (whiteHand.bounds.Contains(obj.transform.position))
            {
                state = 1;
                Destroy(obj);
            }
            else
            {
                obj.transform.localPosition = firstPos;
                AnswerError(1);
            }
        }
        else if (obj.name.Equals("支付"))
        {
            // Dropping 支付 before 微信 is rejected even when it lands on the hand.
            if (state == 1)
            {
                if (whiteHand.bounds.Contains(obj.transform.position))
                {
                    Destroy(obj);
                    AnswerCorrect();
                }
                else
                {
                    obj.transform.localPosition = firstPos;
                    AnswerError(1);
                }
            }
            else
            {
                obj.transform.localPosition = firstPos;
                AnswerError(1);
            }

        }
    }

    public override void onTap(GameObject obj,LeanFinger finger)
    {
        AnswerError(1);
    }
    public override void onSwipe(GameObject obj,LeanFinger finger)
    {
        
    }



}
