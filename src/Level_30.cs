/*
 * Runs a click puzzle over three flowers, where the flower that accepts clicks advances from
 * yellow to green to red. OnClick hit-tests the clicked sprite against the finger's world point
 * and counts valid clicks on the active flower. A click on either of the other two reports
 * AnswerError(5). Ten clicks on yellow or green switch the stage and zero the shared counter, and
 * ten on red call AnswerCorrect. Part way through each stage, a DOTween sequence swaps the active
 * flower's position with a random other flower after 0.1 s, so the last clicks must follow it.
 */
using DG.Tweening;
using Lean.Touch;
using UnityEngine;

public class Level_30 : BaseLevel {
    /// <summary>
    /// Names the flower that currently accepts clicks; clicks on the other two are errors.
    /// </summary>
    private enum FlowerType {
        red,
        yellow,
        green
    }

    FlowerType currentFlower = FlowerType.yellow;

    public Transform red;
    public Transform yellow;
    public Transform green;
    /// <summary>
    /// Counts valid clicks on the active flower. The AnswerError calls here leave it unchanged, and
    /// it is zeroed only when a stage switches.
    /// </summary>
    private int currentClickCount = 0;
    /// <summary>
    /// Holds the latest swap sequence so the next one can finish it first. It is null until the
    /// first swap is scheduled.
    /// </summary>
    private Sequence se;

    public void OnClick(GameObject obj, LeanFinger finger) {
        if (currentFlower == FlowerType.yellow) {
            if (obj.name.Equals("黄色")) {
                // A click counts only when the finger's world point, taken 5 units from
                // mainCamera, lies inside this sprite's bounds. Clicks outside the bounds are
                // ignored without an error.
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    currentClickCount++;
                    Debug.Log("currentClickCount = " + currentClickCount);
                    // At 10 the stage moves to green. The 8th click instead queues the swap, so
                    // clicks 9 and 10 must land on yellow's new spot.
                    if (currentClickCount == 10) {
                        currentFlower = FlowerType.green;
                        currentClickCount = 0;
                    } else if (currentClickCount == 8) {
                        if (se != null) {
                            // Kill(true) completes the previous sequence, so a swap still waiting
                            // out its 0.1 s delay is applied at once rather than dropped.
                            se.Kill(true);
                        }

                        se = DOTween.Sequence();
                        se.AppendInterval(0.1f);
                        se.AppendCallback(() => {
                            // The int overload excludes the upper bound and returns 0 or 1, giving
                            // an even chance of trading places with red or with green.
                            if (Random.Range(0, 2) == 0) {
                                Vector3 tempPos = yellow.position;
                                yellow.position = red.position;
                                red.position = tempPos;
                            } else {
                                Vector3 tempPos = yellow.position;
                                yellow.position = green.position;
                                green.position = tempPos;
                            }
                        });
                    }
                }
            } else if (obj.name.Equals("红色")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    AnswerError(5);
                }
            } else if (obj.name.Equals("绿色")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    AnswerError(5);
                }
            }
        } else if (currentFlower == FlowerType.red) {
            if (obj.name.Equals("黄色")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    AnswerError(5);
                }
            } else if (obj.name.Equals("红色")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    currentClickCount++;
                    Debug.Log("currentClickCount = " + currentClickCount);
                    // Red is the final stage: its 10th click answers correctly, and its swap comes
                    // earlier, at click 6.
                    if (currentClickCount == 10) {
                        AnswerCorrect();
                    } else if (currentClickCount == 6) {
                        if (se != null) {
                            se.Kill(true);
                        }

                        se = DOTween.Sequence();
                        se.AppendInterval(0.1f);
                        se.AppendCallback(() => {
                            if (Random.Range(0, 2) == 0) {
                                Vector3 tempPos = red.position;
                                red.position = green.position;
                                green.position = tempPos;
                            } else {
                                Vector3 tempPos = red.position;
                                red.position = yellow.position;
                                yellow.position = tempPos;
                            }
                        });
                    }
                }
            } else if (obj.name.Equals("绿色")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    AnswerError(5);
                }
            }
        } else if (currentFlower == FlowerType.green) {
            if (obj.name.Equals("黄色")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    AnswerError(5);
                }
            } else if (obj.name.Equals("红色")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    AnswerError(5);
                }
            } else if (obj.name.Equals("绿色")) {
                if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                    currentClickCount++;
                    Debug.Log("currentClickCount = " + currentClickCount);
                    if (currentClickCount == 10) {
                        // Green hands over to red with the counter zeroed, as the yellow stage
                        // does.
                        currentFlower = FlowerType.red;
                        currentClickCount = 0;
                    } else if (currentClickCount == 9) {
                        if (se != null) {
                            se.Kill(true);
                        }

                        se = DOTween.Sequence();
                        se.AppendInterval(0.1f);
                        se.AppendCallback(() => {
                            if (Random.Range(0, 2) == 0) {
                                Vector3 tempPos = green.position;
                                green.position = yellow.position;
                                yellow.position = tempPos;
                            } else {
                                Vector3 tempPos = green.position;
                                green.position = red.position;
                                red.position = tempPos;
                            }
                        });
                    }
                }
            }
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger) {
    }

    /// <summary>
    /// Every plain tap is an error; flower clicks go through OnClick instead.
    /// </summary>
    public override void onTap(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
