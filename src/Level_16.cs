/*
 * Moving-goal level: a looping tween slides the door up and down, dragging the door halts it, and
 * releasing the door over the ball wins. A missed door drop resets and restarts the tween, and a
 * drag of anything else sends it back to where it was grabbed. OnActStart and OnDoorDragStart run
 * at touch start, before onDrag, so that the ball's start position is stored and the tween has
 * stopped moving the door.
 */
using UnityEngine;
using Lean.Touch;
using System;
using DG.Tweening;

public class Level_16 : BaseLevel
{
    public Transform door;
    public GameObject ball;
    /// <summary>
    /// World Y limits of the door's travel. Each leg of the loop takes 2 s, so one full up-and-down
    /// cycle lasts 4 s.
    /// </summary>
    private float doorStartY = -2.6f;
    private float doorEndY = 0.9f;
    private Vector3 firstBallPos;
    private Sequence doorSe;

    protected override void Start()
    {
        base.Start();
        doorSe = DOTween.Sequence();
        doorSe.SetLoops(-1);
        doorSe.Append(door.DOMoveY(doorEndY, 2f).SetEase(Ease.Linear));
        doorSe.Append(door.DOMoveY(doorStartY, 2f).SetEase(Ease.Linear));

    }

    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        // The position is stored only if the finger starts on the object, so a touch elsewhere
        // keeps the earlier value.
        if(obj.GetComponent<BoxCollider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
        {
            firstBallPos = obj.transform.localPosition;
        }
    }

    public void OnDoorDragStart(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("球门"))
        {
            if(obj.GetComponent<BoxCollider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
            {
                if(doorSe != null)
                {
                    // Killing the tween stops it from overriding the door position while the
                    // finger moves it.
                    doorSe.Kill();
                    doorSe = null;
                }
            }
        }
    }
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("球门"))
        {
            if(obj.GetComponent<SpriteRenderer>().bounds.Contains(ball.transform.position))
            {
                AnswerCorrect();
                return;
            }
            else
            {
                // The door returns to a fixed X of 2.59 at the low end, so the rebuilt loop starts
                // from its first, upward leg.
                door.position = new Vector3(2.59f, doorStartY, 0f);
                if(doorSe != null)
                {
                    doorSe.Kill();
                    doorSe = null;
                }
                doorSe = DOTween.Sequence();
                doorSe.SetLoops(-1);
                doorSe.Append(door.DOMoveY(doorEndY, 2f).SetEase(Ease.Linear));
                doorSe.Append(door.DOMoveY(doorStartY, 2f).SetEase(Ease.Linear));
                AnswerError(1);
            }
        }
        else
        {
            obj.transform.localPosition = firstBallPos;
            AnswerError(1);
        }
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("小人"))
        {
            obj.GetComponent<SpriteSequenceAnimation>().Play();
        }
        // Even the tap that plays the animation counts one error.
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    
}
