/*
 * Polls Lean Touch each frame to detect a short tap on this object and raise OnTapFinishedEvent
 * with it. A press begins when the first finger appears; that finger's world point is tested with
 * Physics2D.OverlapPoint and counts as on target when the hit object's name equals this object's
 * name. The press ends when no fingers remain, and the event fires only if the press lasted 0.1
 * seconds or less.
 */
using UnityEngine;

[System.Serializable]
public class MyObjectEvent : UnityEngine.Events.UnityEvent<UnityEngine.GameObject>
{
}
[RequireComponent(typeof(Collider2D))]
public class TapNoThrough : MonoBehaviour
{
    private bool isTouchDown;
    private bool isTouchedTarget;
    private float touchTime;

    private Camera mainCamera;
    private Collider2D shape;
    public MyObjectEvent OnTapFinishedEvent;

    void Start()
    {
        shape = GetComponent<Collider2D>();
        mainCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        // Accumulates press duration while any finger is down; it starts afresh when a press
        // begins.
        if (isTouchDown){
            touchTime+=Time.deltaTime;
        }
        if (!isTouchDown && Lean.Touch.LeanTouch.Fingers.Count > 0){
            isTouchDown = true;
            isTouchedTarget =false;
            touchTime = 0;

            Vector3 worldPos = Lean.Touch.LeanTouch.Fingers[0].GetWorldPosition(5.0f,mainCamera);
            Collider2D hit = Physics2D.OverlapPoint(new Vector2(worldPos.x,worldPos.y));

            if (hit != null){
                Debug.Log("hit name = "+hit.gameObject.name);
                // Compares names, not references, so another object with the same name also counts
                // as a hit.
                if (hit.gameObject.name.Equals(gameObject.name)){
                    isTouchedTarget = true;
                }
            }
        }

        // isTouchedTarget is decided only when the press begins, so sliding onto the object later
        // does not count.
        if (isTouchDown && Lean.Touch.LeanTouch.Fingers.Count == 0){
            isTouchDown = false;
            // A 0.08 s press on target fires the event; a 0.15 s press does not.
            if (touchTime <=0.1f && isTouchedTarget){
                OnTapFinishedEvent.Invoke(gameObject);
            }
            isTouchedTarget =false;
        }


    }
}
