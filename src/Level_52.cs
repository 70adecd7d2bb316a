/*
 * Combines a drag with a keypad. Dropping the object named 正确的棍子 inside correctPos snaps it to a
 * fixed local pose and sets isReady, while a miss or a drag of any other object snaps it back and
 * counts an error. Objects named 0 to 9 append digits to the answer text, 后退 deletes the last one,
 * and 确定 completes the level only when isReady is set and the text is exactly 038.
 */
using System;
using UnityEngine;
using Lean.Touch;

public class Level_52 : BaseLevel
{
    public Collider2D correctPos;
    public TextMesh answer;
    Vector3 startPos;
    bool isReady = false;
    public void onDragStart(GameObject obj, LeanFinger finger)
    {
        if (obj.GetComponent<Collider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
        {
            startPos = obj.transform.position;
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("正确的棍子"))
        {
            if (correctPos.bounds.Contains(obj.transform.position))
            {
                // A z angle of -360 degrees gives the same orientation as 0.
                obj.transform.localPosition = new Vector3(4.2f, 0.39f, 0);
                obj.transform.eulerAngles = new Vector3(0, 0, -360);
                isReady = true;
            }
            else
            {
                obj.transform.position = startPos;
                AnswerError(1);
            }
        } else
        {
            obj.transform.position = startPos;
            AnswerError(1);
        }
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("0"))
        {
            inputNumber("0");
        } else if (obj.name.Equals("1"))
        {
            inputNumber("1");
        } else if (obj.name.Equals("2"))
        {
            inputNumber("2");
        } else if (obj.name.Equals("3"))
        {
            inputNumber("3");
        } else if (obj.name.Equals("4"))
        {
            inputNumber("4");
        } else if (obj.name.Equals("5"))
        {
            inputNumber("5");
        } else if (obj.name.Equals("6"))
        {
            inputNumber("6");
        } else if (obj.name.Equals("7"))
        {
            inputNumber("7");
        } else if (obj.name.Equals("8"))
        {
            inputNumber("8");
        } else if (obj.name.Equals("9"))
        {
            inputNumber("9");
        } else if (obj.name.Equals("确定"))
        {
            if (isReady)
            {
                // Both conditions are needed: the right code entered before the stick is placed
                // still counts as an error.
                if ("038".Equals(answer.text))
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
        } else if (obj.name.Equals("后退"))
        {
            string current = answer.text;
            // The length check keeps Substring from getting a negative length when the display is
            // empty.
            if (current.Length > 0)
            {
                answer.text = current.Substring(0, current.Length - 1);
            }
        }
    }

    void inputNumber(string number)
    {
        // Input is capped at three characters; typing 0, 3, 8 and then 5 leaves 038.
        if (answer.text.Length < 3)
        {
            answer.text = answer.text + number;
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }
}
