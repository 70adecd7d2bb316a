/*
 * Runs a dice-guess level: tapping one of the numbers dims it, draws a random result and moves to
 * waiting for a shake. While in WaitShake, Update reads the accelerometer, and once enough shaking
 * has been followed by a still second it starts showResult. showResult reveals the die and slides
 * the cup aside, then after two seconds either finishes the level on a match or restores the cup,
 * die and colours for another guess. Dragging anything snaps it back to where onDragStart recorded
 * it and counts an error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lean.Touch;

public class Level_46 : BaseLevel
{
    Color choosedColor = new Color(0.5f, 0.5f, 0.5f, 1);
    public Sprite[] shaizi_skins;
    public SpriteRenderer[] numbers;
    public SpriteRenderer shaizi;
    public Transform cup;
    /// <summary>
    /// A frame counts as shaking when any one accelerometer axis exceeds this value in the positive
    /// direction.
    /// </summary>
    float shakeValue = 0.85f;

    enum ActionState
    {
        WaitChoose,
        WaitShake,
        WaitShowResult
    }

    ActionState currentState = ActionState.WaitChoose;
    /// <summary>
    /// Quiet-time countdown: each shaking frame resets it to 1 second, so the result is only judged
    /// after a full second without shaking.
    /// </summary>
    float waitTime = 1;
    Vector3 startPos;
    int randomResult;
    int userChoose;
    /// <summary>
    /// Seconds of shaking accumulated since the last judgement.
    /// </summary>
    float passTime = 0;
    bool isFinished = false;


    public void onDragStart(GameObject obj, LeanFinger finger)
    {
        if (obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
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
        if (currentState == ActionState.WaitChoose)
        {
            // Every number is visited so that the tapped one is dimmed and all others turn white;
            // a tap on an object that matches no number only whitens them and stays in WaitChoose.
            for (int i=0; i<numbers.Length; i++)
            {
                SpriteRenderer number = numbers[i];
                if (obj.name.Equals(number.gameObject.name))
                {
                    number.color = choosedColor;
                    currentState = ActionState.WaitShake;
                    userChoose = i;
                    // The integer Random.Range excludes its upper bound, giving an index from 0 to
                    // numbers.Length-1 that also indexes shaizi_skins, so that array needs at
                    // least as many entries.
                    randomResult = Random.Range(0, numbers.Length);
                } else
                {
                    number.color = Color.white;
                }
            }
        }
    }

    

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    private void Update()
    {
        if (!isFinished)
        {
            if (currentState == ActionState.WaitShake)
            {
                if (Input.acceleration.x > shakeValue || Input.acceleration.y > shakeValue || Input.acceleration.z > shakeValue)
                {
                    passTime += Time.deltaTime;
                    waitTime = 1;
                }
                else
                {
                    waitTime -= Time.deltaTime;
                }

                // Example: 1.5 s of shaking and then stillness; after one quiet second passTime
                // 1.5 exceeds 1 and the result is shown. Shaking for only 0.6 s is discarded
                // instead, and counting starts over.
                if (waitTime <= 0)
                {
                    if (passTime > 1f)
                    {
                        currentState = ActionState.WaitShowResult;
                        passTime = 0;
                        StartCoroutine(showResult());
                    }
                    else
                    {
                        passTime = 0;
                    }
                }
            }
        }
    }

    IEnumerator showResult()
    {
        shaizi.gameObject.SetActive(true);
        shaizi.sprite = shaizi_skins[randomResult];
        // The cup moves left by 2.452 units here and back by the same amount on a miss, so the two
        // offsets must stay equal.
        cup.position = cup.position + new Vector3(-2.452f, 0, 0);
        yield return new WaitForSeconds(2);
        if (userChoose == randomResult)
        {
            isFinished = true;
            AnswerCorrect();
        } else
        {
            // Undoing every change from the reveal returns the level to WaitChoose with a fresh
            // shake count.
            shaizi.gameObject.SetActive(false);
            cup.position = cup.position + new Vector3(2.452f, 0, 0);
            currentState = ActionState.WaitChoose;
            passTime = 0;
            for(int i=0; i<numbers.Length; i++)
            {
                numbers[i].color = Color.white;
            }
            AnswerError(1);
        }
    }
}
