/*
 * Shake level: Update tracks how long the device has been shaken. After more than two seconds of
 * shaking, the apples fall and the answer counts once.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_20 : BaseLevel
{
    public Transform[] appleArray;

    private float shakeValue = 1f;
    private float passTime;
    private float waitTime;
    private bool isFinished;

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    private void Update()
    {
        if(isFinished == false)
        {
            // A frame counts as shaking if any acceleration axis exceeds 1 (in g). It adds its
            // time and refills a one-second grace window.
            if (Input.acceleration.x > shakeValue || Input.acceleration.y > shakeValue || Input.acceleration.z > shakeValue)
            {
                passTime += Time.deltaTime;
                waitTime = 1;
            }
            else
            {
                waitTime -= Time.deltaTime;
            }

            // Pauses shorter than the grace window keep the gathered time, and a longer pause
            // clears it. Example: 1.5 s shaking, 0.5 s still, then 0.6 s shaking reaches 2.1 s and
            // wins.
            if(waitTime > 0)
            {
                if(passTime > 2)
                {
                    for(int i=0; i<appleArray.Length; ++i)
                    {
                        appleArray[i].GetComponent<SpriteRenderer>().sortingOrder = 0;
                        // Each apple drops to a random local Y between -2.8 and -1.58, keeping X
                        // and Z, and gets sorting order 0.
                        appleArray[i].localPosition = new Vector3(appleArray[i].localPosition.x, -UnityEngine.Random.Range(1.58f, 2.8f), appleArray[i].localPosition.z);
                    }
                    isFinished = true;
                    AnswerCorrect();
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
