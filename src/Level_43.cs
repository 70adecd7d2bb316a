/*
 * Finishes when the device is tilted. Update adds frame time while acceleration.y exceeds 0.9, and
 * after more than 0.5 s it stops the particle system and answers correctly once. Drags snap the
 * object back to the position recorded by OnActStart and report an error.
 */
using Lean.Touch;
using UnityEngine;

public class Level_43 : BaseLevel {
    public ParticleSystem particle;
    private Vector3 firstPos;
    private float passTime;
    private float waitTime;
    private bool isFinished;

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

    // Update is called once per frame
    void Update() {
        if (!isFinished) {
            if (Input.acceleration.y > 0.9f) {
                passTime += Time.deltaTime;
                // Gives a 1 s grace period: dips under 0.9 shorter than that keep passTime, and
                // longer ones reset it.
                waitTime = 1f;
            } else {
                waitTime -= Time.deltaTime;
            }


            if (waitTime > 0f) {
                if (passTime > 0.5f) {
                    particle.Stop();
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
