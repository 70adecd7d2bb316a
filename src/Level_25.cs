/*
 * Shake level: Update counts time spent shaking, with a one-second grace for pauses. After more
 * than two seconds, the sheep takes the happy sprite, the apple moves to targetPos and the answer
 * counts once.
 */
using UnityEngine;
using Lean.Touch;

public class Level_25 : BaseLevel
{
    public Sprite happy;
    public SpriteRenderer sheep;
    public Transform apple;
    public Vector3 targetPos;

    private float shakeValue = 1f;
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
            // Any axis above 1 g counts as shaking. waitTime starts at 0, so the first still frame
            // drops it below 0 and clears the counters.
            if (Input.acceleration.x > shakeValue || Input.acceleration.y > shakeValue || Input.acceleration.z > shakeValue)
            {
                passTime += Time.deltaTime;
                waitTime = 1;
            }
            else
            {
                waitTime -= Time.deltaTime;
            }

            if(waitTime > 0)
            {
                if(passTime > 2)
                {
                    sheep.sprite = happy;
                    apple.localPosition = targetPos;
                    // isFinished ends all further checks in Update.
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
