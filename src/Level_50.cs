/*
 * Lets the player drag the object named 问号 onto sanbinPos, which destroys it, shows sanbin and
 * completes the level. Dragging any other object snaps it back to where onDragStart recorded it
 * and counts an error, and so does any tap.
 */
using UnityEngine;
using Lean.Touch;

public class Level_50: BaseLevel
{
    public GameObject sanbin;
    public SpriteRenderer sanbinPos;
    Vector3 startPos;

    public void onDragStart(GameObject obj, LeanFinger finger)
    {
        if (obj.GetComponent<Collider2D>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
        {
            startPos = obj.transform.position;
        }
    }
    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if (obj.name.Equals("问号"))
        {
            if (sanbinPos.bounds.Contains(obj.transform.position))
            {
                Destroy(obj);
                sanbin.SetActive(true);
                AnswerCorrect();
            } 
        } else
        {
            obj.transform.position = startPos;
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
