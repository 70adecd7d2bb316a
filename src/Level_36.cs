/*
 * Accepts the level when 我字 is dragged so that its pivot lies inside the box sprite's bounds, and
 * then destroys the word object. Any other drag reports AnswerError(1).
 */
using Lean.Touch;
using UnityEngine;

public class Level_36 : BaseLevel {
    public Transform box;

    public override void onDrag(GameObject obj, LeanFinger finger) {
        if (obj.name.Equals("我字")) {
            if (box.GetComponent<SpriteRenderer>().bounds.Contains(obj.transform.position)) {
                Destroy(obj);
                AnswerCorrect();
                return;
            }
        }

        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
