/*
 * Counts taps on stars by testing the tap's world point against each collider in tapObjects,
 * listening to LeanTouch's global tap event while enabled. Taps on 五角星 raise one counter and clear
 * the other, taps on 这个五角星 do the reverse and complete the level at ten, and taps on 文字这个五角星 count
 * an error. tapCountText shows whichever counter changed last.
 */
using UnityEngine;
using Lean.Touch;

public class Level_58 : BaseLevel
{
    public Collider2D[] tapObjects;
    public TextMesh tapCountText;
    int thisStarTapCount = 0;
    int starTapCount = 0;

    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        
    }

    public void OnHoldOn(GameObject obj, LeanFinger finger)
    {
        
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        
    }

    public void OnEnable()
    {
        // The handler is added here and removed in OnDisable so it does not stay attached after
        // the level is disabled.
        LeanTouch.OnFingerTap += onTap;
    }

    public void OnDisable()
    {
        base.OnDisable();
        LeanTouch.OnFingerTap -= onTap;
    }

    public void onTap(LeanFinger finger)
    {
        Vector3 worldPos = finger.GetWorldPosition(5, mainCamera);
        Vector2 pos = new Vector2(worldPos.x, worldPos.y);
        for (int i=0; i<tapObjects.Length; i++)
        {
            // Every collider is tested, so a point inside two overlapping stars updates both
            // counters in array order.
            if (tapObjects[i].OverlapPoint(pos))
            {
                if ("五角星".Equals(tapObjects[i].gameObject.name))
                {
                    thisStarTapCount = 0;
                    starTapCount ++;
                    tapCountText.text = starTapCount.ToString();

                }else if ("这个五角星".Equals(tapObjects[i].gameObject.name))
                {
                    starTapCount = 0;
                    thisStarTapCount++;
                    if (thisStarTapCount >= 10)
                    {
                        // The clamp keeps the display at 10 if taps continue after completion.
                        thisStarTapCount = 10;
                        AnswerCorrect();
                    }
                    tapCountText.text = thisStarTapCount.ToString();
                } else if ("文字这个五角星".Equals(tapObjects[i].gameObject.name))
                {
                    AnswerError(1);
                }
            }
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }
}
