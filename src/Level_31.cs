/*
 * Detects a shake of the device. Update adds frame time to passTime while any acceleration axis
 * exceeds shakeValue. Once passTime passes 2 s, the pig tweens down and AnswerCorrect runs once,
 * guarded by isFinished.
 */
using DG.Tweening;
using Lean.Touch;
using UnityEngine;

public class Level_31 : BaseLevel {
    public Transform pig;
    public GameObject door;

    private float passTime;
    private float waitTime;
    private bool isFinished;

    public override void onDrag(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        if (obj.name.Equals("衣柜")) {
            door.SetActive(true);
        }

        // Every tap reports an error, including the tap on 衣柜 that shows the door.
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }

    private float shakeValue = 1;

    void Update() {
        if (!isFinished) {
            if (Input.acceleration.x > shakeValue || Input.acceleration.y > shakeValue ||
                Input.acceleration.z > shakeValue) {
                passTime += Time.deltaTime;
                // waitTime gives a 1 s grace period: pauses in shaking shorter than that keep
                // passTime, and longer ones zero it.
                waitTime = 1f;
            } else {
                waitTime -= Time.deltaTime;
            }

            if (waitTime > 0f) {
                if (passTime > 2f) {
                    pig.DOMoveY(-3.12f, 0.5f).SetEase(Ease.OutQuad);
                    isFinished = true;
                    AnswerCorrect();
                }
            } else {
                passTime = 0;
                waitTime = 0;
            }
        }
    }
}
