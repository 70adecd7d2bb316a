/*
 * Level solved by pinching every leaf in leafs to its maximum. After each pinch ends, all leaves
 * are checked, and the level passes only when every x scale equals that Pinch's max. A tap costs
 * one heart; drags and swipes do nothing.
 */
using UnityEngine;

public class Level_10 : BaseLevel
{
    public Pinch[] leafs;

    override protected void Start()
    {
        base.Start();
        //允许同时识别多个触摸点
        Input.multiTouchEnabled = true;
    }
    public void onDragStart(GameObject obj,Lean.Touch.LeanFinger finger){
    }

    public override void onDrag(GameObject obj,Lean.Touch.LeanFinger finger)
    {
    }

    public override void onTap(GameObject obj,Lean.Touch.LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj,Lean.Touch.LeanFinger finger)
    {
    }

    public void OnPinchStart(GameObject obj, Lean.Touch.LeanFinger finger){
    }

    public void OnPinchFinished(GameObject obj, Lean.Touch.LeanFinger finger){
        bool completed = true;
        for (int i=0;i < leafs.Length;i++){
            Vector3 scale = leafs[i].transform.localScale;
            // Uses exact float equality, so a scale of 1.999 against a max of 2 counts as
            // incomplete. With an empty leafs array the loop never runs and any finished pinch
            // counts as success.
            if (!scale.x.Equals(leafs[i].max)){
                //不完整
                completed = false;
                break;
            }
        }

        if (completed){
            AnswerCorrect();
        }
    }

   

   
   
}
