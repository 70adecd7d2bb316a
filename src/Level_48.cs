/*
 * Runs a memory level: tapping buttons[0] shuffles the other buttons into random positions and,
 * two seconds later, covers each one by activating its first child. The player must then tap them
 * in array order, and each correct tap uncovers that button. A wrong tap counts an error, stops a
 * pending cover, uncovers everything and restarts the sequence from buttons[0].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lean.Touch;

public class Level_48 : BaseLevel
{
    public Transform[] buttons;
    public Vector3[] positions;
    int currentIndex = 0;
    protected override void Start()
    {
        base.Start();
        setButtonPosition();
    }

    void setButtonPosition()
    {
        List<Vector3> positionList = new List<Vector3>();
        for (int i=0; i<positions.Length; i++)
        {
            positionList.Add(positions[i]);
        }
        // The loop starts at 1 so buttons[0] stays put; drawing positions without replacement
        // gives each button a distinct spot, which needs positions.Length of at least
        // buttons.Length - 1.
        for (int j = 1; j < buttons.Length; j++)
        {
            int randomValue = UnityEngine.Random.Range(0, positionList.Count);
            buttons[j].position = positionList[randomValue];
            positionList.RemoveAt(randomValue);
        }
    }

    IEnumerator coverButtons()
    {
        yield return new WaitForSeconds(2);
        for (int i = 1; i < buttons.Length; i++)
        {
            buttons[i].GetChild(0).gameObject.SetActive(true);
        }
    }

    void showButtons()
    {
        for (int i = 1; i < buttons.Length; i++)
        {
            buttons[i].GetChild(0).gameObject.SetActive(false);
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals(buttons[currentIndex].name))
        {
            if (currentIndex == 0)
            {
                setButtonPosition();
                StartCoroutine(coverButtons());
            }
            else
            {
                obj.transform.GetChild(0).gameObject.SetActive(false);
            }
            currentIndex++;
        }
        else
        {
            AnswerError(1);
            currentIndex = 0;
            // Cancels coverButtons if the wrong tap comes during its two-second wait, so the
            // covers do not appear after the reset.
            StopAllCoroutines();
            showButtons();
        }
        if (currentIndex >= buttons.Length)
        {
            AnswerCorrect();
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }
}
