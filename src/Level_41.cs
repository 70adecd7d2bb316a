/*
 * Counts pinches on the milk. Each OnPinchGestureFinished with pinchRatio above 8 advances milk
 * through scaledMilks[0], [1] and [2], and the third such pinch answers correctly. Drags put the
 * object back where OnActStart saw it and report an error.
 */
using DG.Tweening;
using Lean.Touch;
using UnityEngine;

public class Level_41 : BaseLevel {
    public SpriteRenderer milk;
    public Sprite[] scaledMilks;
    private int currentPinchCount = 0;
    private Vector3 firstPos;

    protected override void Start() {
        base.Start();
        // Two-finger pinches need multi-touch input turned on.
        Input.multiTouchEnabled = true;
    }

    public void OnActStart(GameObject obj, LeanFinger finger) {
        if (obj.GetComponent<Collider2D>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
            firstPos = obj.transform.position;
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger) {
        obj.transform.position = firstPos;
        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }

    public void OnPinchGestureStart(GameObject obj, LeanFinger finger) {
    }

    public void OnPinchGestureFinished(GameObject obj, LeanFinger finger, float pinchRatio) {
        // Ratios of 8 or less are ignored. Pinches after the third fall through the switch with no
        // effect.
        if (pinchRatio > 8) {
            currentPinchCount++;
            switch (currentPinchCount) {
                case 1:
                    milk.sprite = scaledMilks[0];
                    break;
                case 2:
                    milk.sprite = scaledMilks[1];
                    break;
                case 3:
                    milk.sprite = scaledMilks[2];
                    AnswerCorrect();
                    break;
            }
        }
    }
}
