/*
 * Follows a finger that started on this object. After it moves past moveThreshold,
 * OnFingerMoveEvent fires on each move update without moving the object. 2D collisions are
 * forwarded as events.
 */
using Lean.Touch;
using UnityEngine;

public class FingerMove : BaseAct {
	public ObjectAndFingerEvent OnFingerMoveEvent;
	public ObjectAndFingerBoolEvent OnFingerMoveFinishedEvent;
	public CollisionEvent OnCollisionEvent;

	public override void onTouchMove(LeanFinger finger){
		if (isTouched && !finger.StartedOverGui && !finger.IsOverGui) {
			if (!isMoved) {
				moveDelta += finger.ScreenDelta;
				if (Mathf.Abs(moveDelta.x) > moveThreshold || Mathf.Abs(moveDelta.y) > moveThreshold) {
					isMoved = true;
				}
			} else {
				OnFingerMoveEvent.Invoke (gameObject,finger);
			}
		}
	}

	public override void onTouchUp(LeanFinger finger){
		if (isMoved) {
			OnFingerMoveFinishedEvent.Invoke (gameObject, finger, isMoved);
		}
		// Raised on every finger release, whether this object was touched or not; the bool passed
		// above is always true.
		OnActFinishedEvent.Invoke (gameObject,finger);
	}

	public override void onTap (LeanFinger finger){
		
	}

	public override void onSwipe (LeanFinger finger){
		
	}

	void OnCollisionEnter2D (Collision2D collision){
		OnCollisionEvent.Invoke (this.gameObject,collision);
	}
}
