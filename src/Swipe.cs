/*
 * Raises OnActFinishedEvent when a swipe ends after this object was touched away from the UI; the
 * other handlers do nothing.
 */
using Lean.Touch;
using UnityEngine;

public class Swipe : BaseAct {
	public override void onTouchMove(LeanFinger finger){
		
	}

	public override void onTouchUp(LeanFinger finger){
		
	}

	public override void onTap (LeanFinger finger){
		
	}

	public override void onSwipe (LeanFinger finger){
		if (isTouched && !finger.StartedOverGui && !finger.IsOverGui) {
			OnActFinishedEvent.Invoke (gameObject, finger);
		}
	}
}
