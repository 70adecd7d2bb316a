/*
 * Gives a 2D object touch behaviour. Each enabled instance subscribes to the global LeanTouch
 * finger events, so it receives every finger, not only fingers on itself. onTouchDown resets the
 * per-touch state and hit-tests the finger against this object's collider. Subclasses then read
 * isTouched, isMoved and moveDelta in their move, up, tap and swipe handlers to decide which
 * UnityEvents to raise.
 */
using Lean.Touch;
using UnityEngine;

public abstract class BaseAct : MonoBehaviour {
	protected Camera mainCamera;
	protected Collider2D[] colliders;
	/// <summary>
	/// Start replaces this with 0.04 × Screen.dpi, so 320 dpi gives 12.8 pixels and a reported dpi
	/// of 0 gives 0.
	/// </summary>
	protected float moveThreshold = 12.799999f;

	[Header("是否可以一个手指操作多个对象")]
	public bool isMultiObject;
	/// <summary>
	/// Buffer size for OverlapPointNonAlloc: 1 normally, or 4 when isMultiObject is set.
	/// </summary>
	private int multiObjectCount = 1;
	protected bool isTouched;
	public ObjectAndFingerEvent OnActStartEvent;
	public ObjectAndFingerEvent OnActFinishedEvent;
	protected Vector2 moveDelta = Vector2.zero;
	protected bool isMoved;
	void Start () {
		if (isMultiObject) {
			multiObjectCount = 4;
		}
		colliders = new Collider2D[multiObjectCount];
		mainCamera = Camera.main;
		moveThreshold = 0.04f *  Screen.dpi;
	}

	public abstract void onTouchMove (LeanFinger finger);
	public abstract void onTouchUp (LeanFinger finger);
	public abstract void onTap (LeanFinger finger);
	public abstract void onSwipe (LeanFinger finger);

	public virtual void onTouchDown(LeanFinger finger){
		// Clears the previous touch first, so that a touch on UI or outside play acts on nothing.
		resetTouchDatas();
		if (finger.StartedOverGui || finger.IsOverGui || TheGame.Instance.CurrentState != GameState.Playing) {
			return;
		}

		checkIsTouched (finger);
		OnActStartEvent.Invoke (gameObject, finger);
	}

	void OnEnable()
	{
		// Hook into the OnFingerSet event
		LeanTouch.OnFingerSet += onTouchMove;
		LeanTouch.OnFingerDown += onTouchDown;
		LeanTouch.OnFingerUp += onTouchUp;
		LeanTouch.OnFingerTap += onTap;
		LeanTouch.OnFingerSwipe += onSwipe;
	}

	void OnDisable()
	{
		// Unhook into the OnFingerSet event
		LeanTouch.OnFingerSet -= onTouchMove;
		LeanTouch.OnFingerDown -= onTouchDown;
		LeanTouch.OnFingerUp -= onTouchUp;
		LeanTouch.OnFingerTap -= onTap;
		LeanTouch.OnFingerSwipe -= onSwipe;
	}

	protected virtual void resetTouchDatas () {
		for (int i = 0; i < multiObjectCount; i++) {
			colliders [i] = null;
		}
		isTouched = false;
		isMoved = false;
		moveDelta = Vector2.zero;
	}

	protected void checkIsTouched(LeanFinger finger) {
		// The point is taken 5 units in front of the camera. Only as many colliders as the buffer
		// holds are reported, so with one slot another collider at that point can hide this one.
		Physics2D.OverlapPointNonAlloc(finger.GetWorldPosition (5f, mainCamera), colliders);
		for (int i = 0; i < multiObjectCount; i++) {
			if (colliders [i] != null && colliders [i].gameObject == this.gameObject) {
				isTouched = true;
			}
		}
	}
}
