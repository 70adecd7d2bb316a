/*
 * Slides the dragged object sideways by the finger's horizontal world movement. Once egg and stone
 * are less than 1.4 units apart on x, the egg shows eggBroke and AnswerCorrect runs.
 */
using Lean.Touch;
using UnityEngine;

public class Level_33 : BaseLevel {
    public Transform egg;
    public Transform stone;
    public Sprite eggBroke;

    public void OnFingerMoveStart(GameObject obj, LeanFinger finger) {
    }

    public void OnFingerMove(GameObject obj, LeanFinger finger) {
        // Only the x part of the delta is applied, so the object keeps its height.
        obj.transform.Translate(finger.GetWorldDelta(1f, mainCamera).x, 0f, 0f);
        if (Mathf.Abs(egg.position.x - stone.position.x) < 1.4f) {
            egg.GetComponent<SpriteRenderer>().sprite = eggBroke;
            AnswerCorrect();
        }
    }

    public void OnFingerMoveEnd(GameObject obj, LeanFinger finger) {
    }

    public override void onDrag(GameObject obj, LeanFinger finger) {
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
