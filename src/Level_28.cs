/*
 * Parking level: the car is a physics body pushed by device tilt in Update, and holding it with a
 * finger turns physics off until release. OnDragStart freezes and records the car, onDrag either
 * snaps it into the park area or sends it back, and a correct drop ends tilt control.
 */
using UnityEngine;
using Lean.Touch;
using System;

public class Level_28 : BaseLevel
{
    public Rigidbody2D car;
    public SpriteRenderer park;
    /// <summary>
    /// True while the finger holds the car, and Update applies no tilt force then.
    /// </summary>
    private bool isTouchCar;
    private float speed = 20f;
    private Vector2 lastPos;
    private bool isFinished;
    public void OnDragStart(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("车"))
        {
            if(obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
            {
                isTouchCar = true;
                car.velocity = Vector2.zero;
                car.transform.rotation = Quaternion.identity;
                // Kinematic mode lets the drag move the car without forces acting on it. Velocity
                // and rotation are cleared first, so it starts still and upright.
                car.isKinematic = true;
                // A failed drop sends the car back to this remembered position.
                lastPos = obj.transform.position;
            }
        }
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("车"))
        {
            // Any release hands the car back to tilt; it is placed or returned only if the finger is
            // still over the car.
            isTouchCar = false;
            car.isKinematic = false;
            if(obj.GetComponent<SpriteRenderer>().bounds.Contains(finger.GetWorldPosition(5, mainCamera)))
            {
                // Success is judged by the car's pivot lying inside the park sprite's bounds.
                if(park.bounds.Contains(obj.transform.position))
                {
                    obj.transform.position = park.transform.position;
                    AnswerCorrect();
                    isFinished = true;
                }
                else
                {
                    obj.transform.position = lastPos;
                    AnswerError(1);
                }
            }
        }
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    private void Update()
    {
        if(isFinished == false)
        {
            if(isTouchCar == false)
            {
                // Converting to Vector2 drops Z, so only X and Y tilt steer the car.
                Vector2 vec = Input.acceleration;
                // Tilt under 0.2 g stops the car at once; for example, (0.1, 0.1) has magnitude
                // 0.14.
                if(vec.magnitude > .2f)
                {
                    vec = vec.normalized;
                    // A force of 20 along the tilt direction is added only while the speed is
                    // under 4, so pushing stops once the car reaches that speed.
                    if(car.velocity.magnitude < 4)
                    {
                        car.AddForce(speed * vec);
                    }
                    // The car is turned to the angle that MyUtils.GetAngle returns for the tilt
                    // direction.
                    float angle = MyUtils.GetAngle(vec, Vector2.zero);
                    car.transform.rotation = Quaternion.Euler(0, 0, angle);
                }
                else
                {
                    car.velocity = Vector2.zero;
                }
            }
        }
    }
}
