/*
 * Light level: dropping "光" with its pivot inside any of the lights' bounds removes it, shows
 * lightLight and wins. Missing all of them, dragging anything else or tapping counts one error.
 */
using UnityEngine;
using System;
using Lean.Touch;

public class Level_29 : BaseLevel
{
    public GameObject lightLight;
    public SpriteRenderer[] lights;

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("光"))
        {
            for(int i=0; i<lights.Length; ++i)
            {
                if(lights[i].bounds.Contains(obj.transform.position))
                {
                    Destroy(obj);
                    lightLight.SetActive(true);
                    AnswerCorrect();
                    // Once a light matches, the return skips the error that follows the loop.
                    return;
                }
            }
            AnswerError(1);
        }
        else
        {
            AnswerError(1);
        }
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    
}
