/*
 * Raises OnObjectUnVisable with this object on every frame, while the game is Playing, in which
 * its 2D collider lies entirely outside the screen rectangle that Start computes once from the
 * main camera.
 */
using UnityEngine;

[System.Serializable]
public class ObjectEvent : UnityEngine.Events.UnityEvent<UnityEngine.GameObject>
{
}
public class UnVisable : MonoBehaviour
{

   public ObjectEvent OnObjectUnVisable;

   Collider2D shape;
   private bool isVisable = true;
   Bounds screenBounds;
   Camera mainCamera;
   // Use this for initialization
   void Start () {
        mainCamera = Camera.main;
        shape = GetComponent<Collider2D>();
        // Computed once in Start, so the rectangle keeps the camera's view at that moment.
        screenBounds.min = mainCamera.ScreenToWorldPoint(Vector3.zero);
        screenBounds.max = mainCamera.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
       
    }
    
    // Update is called once per frame
    void Update () {
        if (TheGame.Instance.CurrentState == GameState.Playing){
            // Being fully outside on any one axis is enough, and a partly visible object does not
            // fire. The event repeats on every frame while the object stays outside.
            if (shape.bounds.min.x > screenBounds.max.x ||
            shape.bounds.max.x < screenBounds.min.x ||
            shape.bounds.min.y > screenBounds.max.y ||
            shape.bounds.max.y < screenBounds.min.y){              
                OnObjectUnVisable.Invoke(gameObject);
            }
        }
    }


}
