/*
 * Tapping 切换开关 shows the toggle object and answers correctly. Any other tap, and every drag,
 * reports AnswerError(1).
 */
using Lean.Touch;
using UnityEngine;

public class Level_37 : BaseLevel {
    public GameObject toggle;

    public override void onDrag(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        if (obj.name.Equals("切换开关")) {
            toggle.SetActive(true);
            AnswerCorrect();
        } else {
            AnswerError(1);
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
