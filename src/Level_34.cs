/*
 * Runs a two-phase tapping game around a big bird that keeps flying across the screen.
 * BirdsNextMove builds a 2 s linear pass at a random height and scale and calls itself again when
 * the pass ends. In phase 0 the big bird must be hit nine times while it moves right to left. Any
 * hit on it pauses the flight for 1 s. Phase 1 then needs one hit on the little bird.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Lean.Touch;
using UnityEngine;

public class Level_34 : BaseLevel {
    public Transform bigBird;

    //0:大鸟能动
    //1:小鸟能动
    private int currentType = 0;
    /// <summary>
    /// Shared by both phases: it reaches 9 on big-bird hits, then 10 on the little bird.
    /// </summary>
    private int tapCount = 0;
    private Sequence se;
    /// <summary>
    /// Holds the running resume coroutine. It is stopped before a new one starts, so repeated hits
    /// each give a full 1 s pause.
    /// </summary>
    private Coroutine ct;

    protected override void Start() {
        base.Start();
        BirdsNextMove();
    }

    void BirdsNextMove() {
        if (se != null) {
            // The old sequence is killed without completing, so only one pass drives the bird.
            se.Kill(false);
        }

        se = DOTween.Sequence();
        // For example, y = 0.5 with index 0 places the bird at (6, 0.5) with y angle 0 and tweens
        // it to x = -6.
        float y = Random.Range(-4.34f, 2.21f);
        bigBird.localScale = Random.Range(1f, 1.5f) * Vector3.one;
        int randomIndex = Random.Range(0, 2);
        // Once nine hits are counted, passes always run left to right with y angle 180, a
        // direction OnClick never counts.
        if (tapCount == 9) {
            bigBird.transform.position = new Vector3(-6f, y, bigBird.position.z);
            bigBird.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            se.Append(bigBird.DOMoveX(6f, 2f).SetEase(Ease.Linear));
        } else {
            if (randomIndex == 0) {
                bigBird.transform.position = new Vector3(6f, y, bigBird.position.z);
                bigBird.transform.localEulerAngles = Vector3.zero;
                se.Append(bigBird.DOMoveX(-6f, 2f).SetEase(Ease.Linear));
            } else {
                bigBird.transform.position = new Vector3(-6f, y, bigBird.position.z);
                bigBird.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                se.Append(bigBird.DOMoveX(6f, 2f).SetEase(Ease.Linear));
            }
        }

        se.AppendCallback(BirdsNextMove);
    }

    public void OnClick(GameObject obj, LeanFinger finger) {
        if (currentType == 0) {
            if (obj.name.Equals("BigBird")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    Vector3 angle = bigBird.localEulerAngles;
                    // Only the right-to-left pass (y angle 0) counts, and only while se is
                    // playing. A hit during the 1 s pause is an error.
                    if (angle.y.Equals(0f)) {
                        if (se != null && se.IsPlaying()) {
                            tapCount++;
                            if (tapCount == 9) {
                                currentType = 1;
                            }
                        } else {
                            AnswerError(1);
                        }
                    } else {
                        AnswerError(1);
                    }

                    if (se != null) {
                        se.Pause();
                    }

                    if (ct != null) {
                        StopCoroutine(ct);
                    }

                    ct = StartCoroutine(DelayToResumeBirdMove());
                }
            } else if (obj.name.Equals("LittleBird")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    AnswerError(1);
                }
            }
        } else {
            if (obj.name.Equals("LittleBird")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    tapCount++;
                    // tapCount is 9 on entering this phase, so the first little-bird hit makes it
                    // 10.
                    if (tapCount == 10) {
                        AnswerCorrect();
                    }
                }
            } else if (obj.name.Equals("BigBird")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    AnswerError(1);
                    if (se != null) {
                        se.Pause();
                    }

                    if (ct != null) {
                        StopCoroutine(ct);
                    }

                    ct = StartCoroutine(DelayToResumeBirdMove());
                }
            }
        }
    }

    IEnumerator DelayToResumeBirdMove() {
        // After 1 s, the same sequence resumes from where it was paused.
        yield return new WaitForSeconds(1f);
        if (se != null) {
            se.Play();
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger) {
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
