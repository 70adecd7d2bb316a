/*
 * Measures a pinch on the touched object without changing it, and reports the accumulated value
 * when a finger lifts.
 */
using Lean.Touch;
using UnityEngine;

public class PinchGesture : BaseAct {
	public ObjectAndFingerFloatEvent OnPinchGestureFinishedEvent;
	private float pinchRatio;

	public override void onTouchDown(LeanFinger finger){
		if (finger.StartedOverGui || finger.IsOverGui || TheGame.Instance.CurrentState != GameState.Playing) {
			return;
		}

		if (LeanTouch.Fingers.Count == 1 || !isTouched) {
			pinchRatio = 0;
			resetTouchDatas ();
			OnActStartEvent.Invoke (this.gameObject,finger);
			checkIsTouched (finger);
		}
	}

	public override void onTouchMove(LeanFinger finger){
		if (isTouched && LeanTouch.Fingers.Count > 1) {
			// This is a running sum of per-update ratios, not a product: three updates of 1.1 give
			// 3.3. Updates with one finger add nothing.
			pinchRatio += LeanGesture.GetPinchScale (0.0f);
		}
	}
	public override void onTouchUp(LeanFinger finger){
		if (isTouched) {
			isTouched = false;
			OnPinchGestureFinishedEvent.Invoke (gameObject, finger, pinchRatio);
		}
	}

	public override void onTap (LeanFinger finger){
		
	}

	public override void onSwipe (LeanFinger finger){
		
	}
}
