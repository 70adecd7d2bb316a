/*
 * Places spine according to the screen's aspect ratio at start, then lets the player move objects
 * by the finger's world delta. Each object that collides with spine plays its sprite animation and
 * is destroyed half a second later, and the eighth such hit completes the level.
 */
using UnityEngine;
using Lean.Touch;

public class Level_49 : BaseLevel
{
    public GameObject spine;
    int crushCount = 0;

    protected override void Start()
    {
        base.Start();
        // Height over width: a 2340x1080 screen gives about 2.17 and uses the first layout, while
        // a ratio outside every listed band, such as 1.6, leaves spine where the scene placed it.
        float ratio = Screen.height * 1.0f / (Screen.width * 1.0f);
        if (ratio >= 2.0f)
        {
            spine.transform.localPosition = new Vector3(-0.545f, 5.09f, 0);
        }
        else if (ratio > 1.45f && ratio < 1.55f)
        {
            spine.transform.localPosition = new Vector3(0.29f, 4.42f, 0);
        } else if (ratio > 1.70f && ratio < 1.80f)
        {
            spine.transform.localPosition = new Vector3(-0.14f, 4.66f, 0);
        } else if (ratio > 1.30f && ratio < 1.35f)
        {
            spine.transform.localPosition = new Vector3(0.615f, 4.295f, 0);
        }
    }

    public void OnFingerMove(GameObject obj, LeanFinger finger)
    {
        obj.transform.Translate(finger.GetWorldDelta(1f, mainCamera));
    }

    public void OnFingerMoveCollision(GameObject obj, Collision2D collision)
    {
        if (collision.gameObject.GetInstanceID() == spine.GetInstanceID())
        {
            obj.GetComponent<SpriteSequenceAnimation>().Play();
            Destroy(obj, 0.5f);
            crushCount ++;
            if (crushCount >= 8)
            {
                AnswerCorrect();
            }
        }
    }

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
}
