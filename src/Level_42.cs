/*
 * Handles two draggable parts. Moving 开关 slides kaiguan vertically within a clamped range, but
 * every release snaps it back and reports an error. Moving 灯泡 sums the finger's horizontal world
 * movement, and a release after a leftward total beyond 0.5 counts. The third counted release
 * swaps tuoyuan, dengzhao and dengpao to their alternate sprites and answers correctly.
 */
using Lean.Touch;
using UnityEngine;

public class Level_42 : BaseLevel {
    public Transform kaiguan;
    public SpriteRenderer dengzhao;
    public SpriteRenderer tuoyuan;
    public SpriteRenderer dengpao;
    public Sprite dengzhaoguan;
    public Sprite dengpaoguan;
    public Sprite tuoyuanguan;

    private float moveDistance;
    private int moveCount;

    public void OnFingerMove(GameObject obj, LeanFinger finger) {
        if (obj.name.Equals("开关")) {
            Vector3 delta = finger.GetWorldDelta(1f, mainCamera);
            Vector3 newPos = kaiguan.localPosition + new Vector3(0f, delta.y, 0f);
            // Local y is held between -4.16 and -2.94. For example, a delta that would take it to
            // -4.5 stops at -4.16.
            if (newPos.y < -4.16f) {
                newPos.y = -4.16f;
            } else if (newPos.y > -2.94f) {
                newPos.y = -2.94f;
            }

            kaiguan.localPosition = newPos;
        } else if (obj.name.Equals("灯泡")) {
            moveDistance += finger.GetWorldDelta(1f, mainCamera).x;
        }
    }

    public void OnFingerMoveFinished(GameObject obj, LeanFinger finger, bool isMoved) {
        if (obj.name.Equals("开关")) {
            AnswerError(1);
            // Returns it to the top of the range, -2.94, with local z set to 0.
            kaiguan.localPosition = new Vector3(kaiguan.localPosition.x, -2.94f, 0f);
        } else if (obj.name.Equals("灯泡")) {
            Debug.Log("............moveDistance = " + moveDistance);
            // For example, moves of -0.3 and -0.4 total -0.7 and count. A total of -0.2 is neither
            // counted nor an error, while any rightward total is an error.
            if (moveDistance < -0.5f) {
                moveCount++;
                if (moveCount == 3) {
                    tuoyuan.sprite = tuoyuanguan;
                    dengzhao.sprite = dengzhaoguan;
                    dengpao.sprite = dengpaoguan;
                    AnswerCorrect();
                }
            } else if (moveDistance > 0) {
                AnswerError(1);
            }

            // Cleared after each bulb release so that every drag is judged on its own.
            moveDistance = 0;
        }
    }

    public void OnActStart(GameObject obj, LeanFinger finger) {
    }

    public override void onDrag(GameObject obj, LeanFinger finger) {
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
