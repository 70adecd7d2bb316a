/*
 * Scales the touched object with a pinch, keeping the scale between min and max.
 */
using Lean.Touch;
using UnityEngine;

public class Pinch : BaseAct {
	public float min;
	public float max;

	public override void onTouchDown(LeanFinger finger){
		if (finger.StartedOverGui || finger.IsOverGui || TheGame.Instance.CurrentState != GameState.Playing) {
			return;
		}

		// A later finger resets state only when the object is not yet touched, so the second
		// finger of a pinch keeps the first finger's hit.
		if (LeanTouch.Fingers.Count == 1 || !isTouched) {
			resetTouchDatas ();
			OnActStartEvent.Invoke (this.gameObject,finger);
			checkIsTouched (finger);
		}
	}

	public override void onTouchMove(LeanFinger finger){
		if (isTouched) {
			var pinchScale = LeanGesture.GetPinchScale (0.0f);
			// GetPinchScale returns the finger spread ratio since the last update, so 1.05 adds
			// 0.05 to x and y. OnFingerSet fires for each held finger, so this runs once per
			// finger every frame.
			transform.localScale += new Vector3 (pinchScale-1, pinchScale-1, 0);
			// If either axis leaves the range, both are set to that bound and z becomes 1.
			if (transform.localScale.x > max || transform.localScale.y > max) {
				transform.localScale = new Vector3 (max, max, 1);
			} else if (transform.localScale.x < min || transform.localScale.y < min) {
				transform.localScale = new Vector3 (min, min, 1);
			}
		}
	}
	public override void onTouchUp(LeanFinger finger){
		// Any finger lifting ends the gesture.
		if (isTouched) {
			isTouched = false;
			OnActFinishedEvent.Invoke (gameObject, finger);
		}
	}

	public override void onTap (LeanFinger finger){
		
	}

	public override void onSwipe (LeanFinger finger){
		
	}
}
