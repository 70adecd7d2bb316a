/*
 * Tapping the object named A answers correctly, and tapping anything else reports AnswerError(1).
 * Drags and swipes do nothing.
 */
using Lean.Touch;
using UnityEngine;

public class Level_35 : BaseLevel {
    public override void onDrag(GameObject obj, LeanFinger finger) {
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        if (obj.name.Equals("A")) {
            AnswerCorrect();
        } else {
            AnswerError(1);
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
