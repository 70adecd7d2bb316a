/*
 * Finishes on motion that meets two tests in the same frame: acceleration.y is above 0.9, and x or
 * z exceeds 1 in magnitude. After more than 0.5 s of such frames, with gaps under 1 s allowed,
 * garbage appears, boxCover moves and tilts to fixed local values, and AnswerCorrect runs once.
 * Drags snap back and report an error.
 */
using Lean.Touch;
using UnityEngine;

public class Level_44 : BaseLevel {
    public Transform boxCover;
    public GameObject garbage;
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
        // firstPos is set only when a touch begins inside the collider. Otherwise the object goes
        // to the last recorded spot, or to the zero vector if none was recorded.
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
                // A high y alone is not enough. For example, y = 1.0 with x = 0.3 and z = 0.2 only
                // drains waitTime.
                if (Mathf.Abs(Input.acceleration.x) > 1f || Mathf.Abs(Input.acceleration.z) > 1f) {
                    passTime += Time.deltaTime;
                    waitTime = 1f;
                } else {
                    waitTime -= Time.deltaTime;
                }
            } else {
                waitTime -= Time.deltaTime;
            }


            if (waitTime > 0f) {
                if (passTime > 0.5f) {
                    garbage.SetActive(true);
                    boxCover.transform.localPosition = new Vector3(0f, 4.81f, 0f);
                    boxCover.transform.localEulerAngles = new Vector3(0f, 0f, 6.95f);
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
