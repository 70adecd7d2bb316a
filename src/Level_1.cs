/*
 * Level whose only correct gesture is a swipe on the object, which flips it upside down and
 * reports success. A tap costs one heart, and a drag costs one heart and puts the object back
 * where it was when the gesture began.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_1 : BaseLevel {
    Vector3 firstPos;
	public void OnActStart(GameObject obj,Lean.Touch.LeanFinger finger){
        //在开始的那一帧记录初始化信息
        
        if (obj.GetComponent<BoxCollider2D>().bounds.Contains(finger.GetWorldPosition(5.0f,mainCamera))){

            // Stored only when the finger starts inside the object's box collider; otherwise
            // onDrag puts back the position stored earlier.
            firstPos = obj.transform.position;
        }

    }

    public override void onDrag(GameObject obj,Lean.Touch.LeanFinger finger)
    {

        
            AnswerError(1);
            obj.transform.position = firstPos;
        
    }

    public override void onTap(GameObject obj,Lean.Touch.LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj,Lean.Touch.LeanFinger finger)
    {            
        obj.transform.eulerAngles = new Vector3(180,0,0);
        AnswerCorrect();
            
    }

    

    

   
}
