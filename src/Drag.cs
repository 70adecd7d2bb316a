/*
 * Drags the touched object with exactly one finger once the finger has travelled past
 * moveThreshold, raising OnDragStartEvent when dragging begins and OnActFinishedEvent on release.
 */
using Lean.Touch;
using UnityEngine;

public class Drag : BaseAct {
	public ObjectAndFingerEvent OnDragStartEvent;

	public override void onTouchMove(LeanFinger finger){
		if (isTouched && !finger.StartedOverGui && !finger.IsOverGui && LeanTouch.Fingers.Count == 1) {
			if (isMoved) {
				Vector2 screenDelta = finger.ScreenDelta;
				// The round trip through screen space keeps the object's camera depth in
				// screenPoint.z.
				Vector3 screenPoint = mainCamera.WorldToScreenPoint(transform.position);
				screenPoint += (Vector3) screenDelta;
				transform.position = mainCamera.ScreenToWorldPoint(screenPoint);
			} else {
				moveDelta += finger.ScreenDelta;
				// Movement before the threshold is summed but never applied: with a threshold of
				// 12.8, three (5,0) steps reach 15 and start the drag while the object stays put.
				if (Mathf.Abs(moveDelta.x) > moveThreshold || Mathf.Abs(moveDelta.y) > moveThreshold) {
					isMoved = true;
					OnDragStartEvent.Invoke (gameObject,finger);
				}
			}
		}
	}

	public override void onTouchUp(LeanFinger finger){
		if (isTouched && !finger.StartedOverGui && !finger.IsOverGui && isMoved) {
			isMoved = false;
			OnActFinishedEvent.Invoke (gameObject, finger);
		}
	}

	public override void onTap (LeanFinger finger){
		
	}

	public override void onSwipe (LeanFinger finger){
		
	}
}
