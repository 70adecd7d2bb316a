/*
 * Checks that four objects are tapped in a fixed order: 身体, 头, 圆字, then 帽子. nextType holds the
 * object expected next. A right tap advances it, and a wrong one resets it to body and reports
 * AnswerError(1), so the whole order must be restarted.
 */
using Lean.Touch;
using UnityEngine;

public class Level_32 : BaseLevel {
    private enum CircleType {
        body,
        head,
        charactor,
        hat,
    }

    /// <summary>
    /// For example, tapping 身体, then 头, then 帽子 sends the state back to body with an error instead
    /// of accepting the hat.
    /// </summary>
    private CircleType nextType = CircleType.body;

    public override void onDrag(GameObject obj, LeanFinger finger) {
        // Any drag counts as an error.
        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        switch (nextType) {
            case CircleType.body:
                if (obj.name.Equals("身体")) {
                    nextType = CircleType.head;
                } else {
                    nextType = CircleType.body;
                    AnswerError(1);
                }

                break;
            case CircleType.head:
                if (obj.name.Equals("头")) {
                    nextType = CircleType.charactor;
                } else {
                    nextType = CircleType.body;
                    AnswerError(1);
                }

                break;
            case CircleType.charactor:
                if (obj.name.Equals("圆字")) {
                    nextType = CircleType.hat;
                } else {
                    nextType = CircleType.body;
                    AnswerError(1);
                }

                break;
            case CircleType.hat:
                if (obj.name.Equals("帽子")) {
                    AnswerCorrect();
                } else {
                    nextType = CircleType.body;
                    AnswerError(1);
                }

                break;
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
