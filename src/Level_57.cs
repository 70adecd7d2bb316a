/*
 * Completes the level only when both curtains are closed and night has been reached. Tapping an
 * open-curtain object hides it and shows its closed counterpart, tapping a closed one does the
 * reverse, and holding the first finger for five seconds swaps the held object's sprite to moon
 * and sets isNight. checkIsFinished runs after every tap and when night arrives, and on success it
 * moves dog to a fixed spot with the sleepDog sprite.
 */
using UnityEngine;
using Lean.Touch;

public class Level_57 : BaseLevel
{
    public Sprite moon;
    public Sprite sleepDog;
    public GameObject openLeft;
    public GameObject openRight;
    public GameObject closeLeft;
    public GameObject closeRight;
    public GameObject dog;

    bool isNight = false;
    float passedTime;
    /// <summary>
    /// These flags must stay in step with which curtain objects are active, since each tap toggles
    /// the object pair and sets the flag together.
    /// </summary>
    bool isLeftClose = false;
    bool isRightClose = false;
    Vector3 startPos;
    public void OnDragStart(GameObject obj, LeanFinger finger)
    {
        if (obj.GetComponent<Collider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
        {
            startPos = obj.transform.position;
        }
    }

    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        if (LeanTouch.Fingers.Count == 1)
        {
            passedTime = 0;
        }
    }

    public void OnHoldOn(GameObject obj, LeanFinger finger)
    {
        if (!isNight)
        {
            if (finger.Index == 0)
            {
                passedTime += Time.deltaTime;
                if (passedTime >= 5)
                {
                    // The sprite is changed on whatever object is being held, not on a fixed
                    // reference.
                    obj.GetComponent<SpriteRenderer>().sprite = moon;
                    isNight = true;
                    checkIsFinished();
                }

            }
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        obj.transform.position = startPos;
        AnswerError(1);
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        if ("小狗".Equals(obj.name))
        {
            AnswerError(1);
        } else if ("太阳".Equals(obj.name))
        {
            AnswerError(1);
        } else if ("狗窝".Equals(obj.name))
        {
            AnswerError(1);
        } else if ("窗帘打开右".Equals(obj.name))
        {
            closeRight.SetActive(true);
            isRightClose = true;
            obj.SetActive(false);
        }
        else if ("窗帘打开左".Equals(obj.name))
        {
            closeLeft.SetActive(true);
            isLeftClose = true;
            obj.SetActive(false);
        }
        else if ("窗帘关闭左".Equals(obj.name))
        {
            openLeft.SetActive(true);
            isLeftClose = false;
            obj.SetActive(false);

        }
        else if ("窗帘关闭右".Equals(obj.name))
        {
            isRightClose = false;
            openRight.SetActive(true);
            obj.SetActive(false);
        }
        // The check runs after every tap, error taps included, so closing the last curtain after
        // night has fallen completes the level at once.
        checkIsFinished();
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    void checkIsFinished()
    {
        if (isLeftClose && isRightClose && isNight)
        {
            dog.transform.position = new Vector3(-1.171f, -3.55f, 0);
            dog.GetComponent<SpriteRenderer>().sprite = sleepDog;
            AnswerCorrect();
        }
    }
}
