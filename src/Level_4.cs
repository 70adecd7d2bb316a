/*
 * Accepts a drag of 正确屋顶 that lands within 0.5 units of rightPos and snaps it there. Other drags,
 * every tap and every swipe report AnswerError(1).
 */
using Lean.Touch;
using UnityEngine;

public class Level_4 : BaseLevel {
    private Vector2 rightPos = new Vector2(-2.512f, 1.42f);

    public override void onDrag(GameObject obj, LeanFinger finger) {
        if (obj.name.Equals("正确屋顶")) {
            // Distance is measured in x and y only, and the snap keeps the object's own z.
            if (Vector2.Distance(obj.transform.position, rightPos) < 0.5f) {
                obj.transform.position = new Vector3(rightPos.x, rightPos.y, obj.transform.position.z);
                AnswerCorrect();
            } else {
                AnswerError(1);
            }
        } else {
            AnswerError(1);
        }
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }
}
