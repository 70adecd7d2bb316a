/*
 * Keeps a counter shown in resultText. 加号 steps it up and 减号 steps it down, clamped to 0..100, and
 * 确定 accepts only when it equals 14.
 */
using Lean.Touch;
using UnityEngine;

public class Level_38 : BaseLevel {
    public TextMesh resultText;
    /// <summary>
    /// Starts at 0. For example, fourteen taps on 加号 and then 确定 pass, while taps on other objects
    /// change nothing.
    /// </summary>
    int count;

    public override void onDrag(GameObject obj, LeanFinger finger) {
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        if (obj.name.Equals("加号")) {
            count++;
            if (count > 100) {
                count = 100;
            }

            resultText.text = count.ToString();
        } else if (obj.name.Equals("减号")) {
            count--;
            if (count < 0) {
                count = 0;
            }

            resultText.text = count.ToString();
        } else if (obj.name.Equals("确定")) {
            if (count == 14) {
                AnswerCorrect();
            } else {
                AnswerError(1);
            }
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
