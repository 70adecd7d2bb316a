/*
 * Tilt level: Update adds up time while Y acceleration exceeds 0.9 g, keeping it across pauses
 * shorter than one second. After more than half a second, it shows the fish and wins once.
 */
using UnityEngine;
using Lean.Touch;

public class Level_27 : BaseLevel
{
    public GameObject fishs;
    private float passTime;
    private float waitTime;
    private bool isFinished;

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        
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
            if (Input.acceleration.y > .9f)
            {
                passTime += Time.deltaTime;
                waitTime = 1;
            }
            else
            {
                waitTime -= Time.deltaTime;
            }

            // Example: 0.3 s tilted, 0.4 s flat, then 0.3 s tilted totals 0.6 s and wins. A flat
            // spell over 1 s resets both timers.
            if(waitTime > 0)
            {
                if(passTime > .5f)
                {
                    fishs.SetActive(true);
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
