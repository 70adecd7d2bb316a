/*
 * Keeps the answer choices out of play until the device is tilted. Update adds up time while
 * accelerometer y exceeds 0.9, and after more than half a second it moves group to a fixed
 * position, disables the BoxCollider2D on each of its children and sets isFinished. Only then does
 * a tap on the object named 正确答案 complete the level; an earlier tap, or a tap on another object,
 * counts an error, and so does any drag.
 */
using DG.Tweening;
using UnityEngine;
using Lean.Touch;

public class Level_51 : BaseLevel
{

    public Transform group;

    Vector3 startPos;
    float passTime = 0;
    float waitTime = 0;
    bool isFinished = false;

    public void onDragStart(GameObject obj, LeanFinger finger)
    {
        if (obj.GetComponent<Collider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
        {
            startPos = obj.transform.position;
        }
    }
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        obj.transform.position = startPos;
        AnswerError(1);
    }

    

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        if (isFinished)
        {
            if (obj.name.Equals("正确答案"))
            {
                AnswerCorrect();
            } else
            {
                AnswerError(1);
            }
        } else
        {
            AnswerError(1);
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    private void Update()
    {
        if (!isFinished)
        {
            if (Input.acceleration.y > 0.9f)
            {
                passTime += Time.deltaTime;
                waitTime = 1;
            }
            else
            {
                waitTime -= Time.deltaTime;
            }
            // waitTime gives a one-second grace period: brief dips below 0.9 keep the accumulated
            // time, and only a full second below the threshold clears passTime.
            if (waitTime > 0)
            {
                if (passTime > 0.5f)
                {
                    group.position = new Vector3(0, 7.41f, 0);
                    foreach (Transform child in group)
                    {
                        child.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    }
                    isFinished = true;
                }

            }
            else
            {
                passTime = 0;
                waitTime = 0;
            }
        }
    }
}
