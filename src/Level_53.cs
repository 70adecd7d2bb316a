/*
 * Completes the level when the object named 猪食 is dropped inside pigHouse's bounds. The food
 * shrinks over one second, then a DOTween sequence shrinks the pig while moving it to the house's
 * local position, and AnswerCorrect runs from a callback appended after those tweens. Any other
 * drop snaps back and counts an error, while taps and swipes do nothing.
 */
using DG.Tweening;
using UnityEngine;
using Lean.Touch;

public class Level_53 : BaseLevel
{
    public BoxCollider2D pigHouse;
    public Transform pig;
    public Transform pigFood;
    Vector3 startPos;

    public void onDragStart(GameObject obj, LeanFinger finger)
    {
        if (obj.GetComponent<Collider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
        {
            startPos = obj.transform.position;
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("猪食"))
        {
            if (pigHouse.bounds.Contains(obj.transform.position))
            {
                pigFood.DOScale(0, 1);
                Sequence sequence = DOTween.Sequence();
                // Both tweens are inserted at time 1 so the pig starts as the food finishes, which
                // makes the appended callback fire at about 2 seconds.
                sequence.Insert(1, pig.DOScale(0, 1) );
                sequence.Insert(1, pig.DOLocalMove(pigHouse.transform.localPosition, 1));
                sequence.AppendCallback(delegate() {
                    AnswerCorrect();
                });

            }
            else
            {
                obj.transform.position = startPos;
                AnswerError(1);
            }
        }
        else
        {
            obj.transform.position = startPos;
            AnswerError(1);
        }
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }
}
