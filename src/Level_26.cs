/*
 * Draining level: vertical finger motion on "水" shrinks the water's height, and once the height
 * falls below a fifth the fish move to targetPos and the answer counts. OnActStart saves the
 * touched object's position so that onDrag can put other dragged objects back there.
 */
using UnityEngine;
using Lean.Touch;
using System;

public class Level_26 : BaseLevel
{
    public Transform[] fishs;
    public Vector3 targetPos;
    private Vector3 currentPos;

    public void OnActStart(GameObject obj, LeanFinger finger)
    {
        if(obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
        {
            currentPos = obj.transform.position;
        }
    }

    public void OnFingerMove(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("水"))
        {
            Vector3 delta = finger.GetWorldDelta(1, mainCamera);
            Debug.Log("delta.y = " + delta.y);
            // The height scale changes by the world Y movement divided by 3.73, so dragging down
            // 1.865 units from scale 1 gives 0.5. The value is then clamped to the range 0..1.
            float scaleY = obj.transform.localScale.y + delta.y / 3.73f;
            if(scaleY > 1)
            {
                scaleY = 1;
            }
            else if(scaleY < 0)
            {
                scaleY = 0;
            }
            obj.transform.localScale = new Vector3(1, scaleY, 1);
            // This check runs on every move frame of "水", so each move while the scale stays below
            // 0.2 runs this block again.
            if(scaleY < 0.2)
            {
                AnswerCorrect();
                for(int i=0; i<fishs.Length; ++i)
                {
                    fishs[i].localPosition = targetPos;
                }
            }
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        // Errors count only while the game is playing, so drags after the win are not penalised;
        // the water is the one object meant to be dragged.
        if(TheGame.Instance.CurrentState == GameState.Playing && !obj.name.Equals("水"))
        {
            obj.transform.position = currentPos;
            AnswerError(1);
        }
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    
}
