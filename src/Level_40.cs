/*
 * Requires a continuous hold of more than 3 s on an object. OnHoldStart arms the hold only when
 * the finger starts inside the sprite bounds. OnHold adds Time.deltaTime on each call until the
 * total passes 3 s, when paper tweens down and AnswerCorrect runs.
 */
using DG.Tweening;
using Lean.Touch;
using UnityEngine;

public class Level_40 : BaseLevel {
    public Transform paper;
    private bool isHolding;
    private float holdTime;

    public void OnHoldStart(GameObject obj, LeanFinger finger) {
        if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
            isHolding = true;
            holdTime = 0;
        }
    }

    public void OnHold(GameObject obj, LeanFinger finger) {
        if (isHolding) {
            if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                holdTime += Time.deltaTime;
                // The hold ends here, so the tween and AnswerCorrect fire once.
                if (holdTime > 3f) {
                    paper.DOMoveY(-3.17f, 0.8f);
                    AnswerCorrect();
                    isHolding = false;
                }
            } else {
                // Leaving the sprite cancels the hold and clears the time, so a new OnHoldStart is
                // needed before anything counts again.
                isHolding = false;
                holdTime = 0;
            }
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger) {
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
