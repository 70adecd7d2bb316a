/*
 * Drag-and-fling behaviour: once a single finger on the object has moved beyond moveThreshold on
 * either axis, the object follows the finger and recent world positions are recorded with times.
 * On release, the last two samples give a direction and a speed capped at 50. A speed above 1.5
 * starts a three-second DOTween move of three speed-lengths along that direction. passTime counts
 * only while moving, and resetTouchDatas clears it and the samples between gestures.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class Throw : BaseAct
{
    private float passTime;

    /// <summary>
    /// Rolling window of recent samples; one is removed only when more than five are stored, so it
    /// holds up to six.
    /// </summary>
    private List<FingerRecord> fingerList = new List<FingerRecord>(5);
  
    public override void onTouchMove(Lean.Touch.LeanFinger finger)
    {
        if (isTouched && !finger.StartedOverGui && !finger.IsOverGui && Lean.Touch.LeanTouch.Fingers.Count == 1)
        {
            if (isMoved){
                Vector2 screenDelta = finger.ScreenDelta;
                // Converts to screen space, adds the finger's pixel delta and converts back, so
                // the object keeps its depth from the camera while it follows the finger.
                Vector3 screenPoint = mainCamera.WorldToScreenPoint(transform.position);
                screenPoint+= (Vector3)screenDelta;
                transform.position = mainCamera.ScreenToWorldPoint(screenPoint);

                //record
                FingerRecord record;
                record.pos = finger.GetWorldPosition(5.0f,mainCamera);
                record.time = passTime;
                if (fingerList.Count > 5){
                    fingerList.RemoveAt(0);
                }
                fingerList.Add(record);
            }else{                

                 // The object stays put until the threshold is crossed; with a threshold of 10, x
                 // deltas of 4, 4 and 3 pixels reach 11 and start the drag.
                 moveDelta+=finger.ScreenDelta;
                //找到了移动的物体
                if (Mathf.Abs(moveDelta.x) > moveThreshold || Mathf.Abs(moveDelta.y) > moveThreshold){

                    isMoved = true;
                }
            }
        }
    }

    protected override void resetTouchDatas(){
        base.resetTouchDatas();
        passTime =0;
        fingerList.Clear();
    }

    public override void onTouchUp(Lean.Touch.LeanFinger finger)
    {
        if (fingerList.Count > 1){
            Vector3 endPos = fingerList[fingerList.Count -1].pos;            
            Vector3 beginPos = fingerList[fingerList.Count -2].pos;
            Vector3 dir = endPos - beginPos;            
            // Samples 0.2 units apart and 0.05 s apart give 4 units per second, which is above
            // 1.5, so the object moves 12 units over 3 seconds.
            float duration = fingerList[fingerList.Count -1].time - fingerList[fingerList.Count -2].time;
            float speed = Vector3.Distance(endPos,beginPos)/duration;
            if (speed > 50){
                speed = 50;
            }
            Debug.Log("speed = "+speed);
            if (speed > 1.5f){
                Vector3 velocity = dir.normalized *speed;
                // Stops any earlier fling on this transform so tweens do not stack.
                transform.DOKill();
                transform.DOMove(transform.position + velocity*3,3);                              
            }
            
        }
    }

    public override void onTap(Lean.Touch.LeanFinger finger)
    {
        
    }

    public override void onSwipe(Lean.Touch.LeanFinger finger)
    {
        
    }

    void Update (){
        if (isMoved){
            passTime+= Time.deltaTime;
        }
    }
}
