using Lean.Touch;
using UnityEngine;

/// <summary>
/// Each level registers itself at Start with the GameLogic on the object named "Canvas" and reports
/// results through it. It turns multi-touch off while active and back on when disabled. The empty
/// virtual handlers take the same arguments as ObjectAndFingerEvent, so subclasses can override
/// them.
/// </summary>
public class BaseLevel : MonoBehaviour {
	[Header("帮助提示语")]
	public string tipMsg;
	[Header("过关完成提示")]
	public string finishedMsg;
	private GameLogic logic;
	protected Camera mainCamera;

	// Use this for initialization
	protected virtual void Start () {
		logic = GameObject.Find ("Canvas").GetComponent<GameLogic>();
		logic.currentLevelScript = this;
		Input.multiTouchEnabled = false;
		mainCamera = Camera.main;
	}
		
	protected void AnswerCorrect() {
		logic.AnswerCorrect (finishedMsg);
	}

	protected void AnswerError(int count = 1) {
		logic.AnswerError (count);
	}

	public string GetFinishedMsg() {
		return finishedMsg;
	}

	public string GetTipMsg() {
		return tipMsg;
	}

	public virtual void onDrag (GameObject obj, LeanFinger finger){

	}

	public virtual void onTap (GameObject obj, LeanFinger finger){

	}

	public virtual void onSwipe (GameObject obj, LeanFinger finger){

	}

	public void OnDisable(){
		Input.multiTouchEnabled = true;
	}
}
