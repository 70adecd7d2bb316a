/*
 * Completes the level once accelerometer z stays above 0.95 for a little over half a second in
 * total, tolerating dips shorter than a second. Drags snap the object back and count errors, and
 * taps and swipes do nothing.
 */
using UnityEngine;
using Lean.Touch;

public class Level_54 : BaseLevel
{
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
        
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    private void Update()
    {
        if (!isFinished)
        {
            if (Input.acceleration.z > 0.95f)
            {
                passTime += Time.deltaTime;
                waitTime = 1;
            }
            else
            {
                waitTime -= Time.deltaTime;
            }
            // Example: 0.3 s above, 0.4 s below and 0.3 s above add up to 0.6 and finish the
            // level, while a full second below resets both counters.
            if (waitTime > 0)
            {
                if (passTime > 0.5f)
                {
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
