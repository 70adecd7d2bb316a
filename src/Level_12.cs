/*
 * Level solved by tapping the object named 开关关, which shows kaiguankai, theLight and tuding and
 * reports success. Tapping 电筒 or any other object, or dragging, costs one heart.
 */
using UnityEngine;

public class Level_12 : BaseLevel
{
    
    public GameObject tuding;
    public GameObject kaiguankai;
    public GameObject theLight;

    public override void onDrag(GameObject obj,Lean.Touch.LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onTap(GameObject obj,Lean.Touch.LeanFinger finger)
    {
        if (obj.name.Equals("电筒")){
            AnswerError(1);
        }else if (obj.name.Equals("开关关")){
                // Once kaiguankai is active, further taps on the switch neither report success
                // again nor cost a heart.
                if (!kaiguankai.activeSelf){
                kaiguankai.SetActive(true);
                theLight.SetActive(true);
                tuding.SetActive(true);
                AnswerCorrect();
            }
        }else{
            AnswerError(1);
        }
    }

    public override void onSwipe(GameObject obj,Lean.Touch.LeanFinger finger)
    {
        
    }

   
   
}
