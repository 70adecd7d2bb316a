/*
 * Raises OnHoldEvent on each held-finger update while the touching finger stays off the UI, and
 * OnActFinishedEvent when it lifts.
 */
using Lean.Touch;
using UnityEngine;

public class Hold : BaseAct {
	public ObjectAndFingerEvent OnHoldEvent;

	public override void onTouchMove(LeanFinger finger){
		if (isTouched && !finger.StartedOverGui && !finger.IsOverGui) {
			OnHoldEvent.Invoke (this.gameObject, finger);
		}
	}

	public override void onTouchUp(LeanFinger finger){
		if (isTouched && !finger.StartedOverGui && !finger.IsOverGui) {
			OnActFinishedEvent.Invoke (gameObject, finger);
		}
	}

	public override void onTap (LeanFinger finger){
		
	}

	public override void onSwipe (LeanFinger finger){
		
	}
}
