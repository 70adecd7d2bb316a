/*
 * Reports a tap on its object through OnActFinishedEvent, but only when isTouched is set and the
 * finger neither started over UI nor is over UI now. Moves, releases and swipes are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tap : BaseAct
{
    
    public override void onTouchMove(Lean.Touch.LeanFinger finger)
    {
       
    }

    public override void onTouchUp(Lean.Touch.LeanFinger finger)
    {
       
    }

    public override void onTap(Lean.Touch.LeanFinger finger)
    {
        if (isTouched && !finger.StartedOverGui && !finger.IsOverGui){
            OnActFinishedEvent.Invoke(gameObject,finger);
        } 
    }

    public override void onSwipe(Lean.Touch.LeanFinger finger)
    {
        
    }
}
