/*
 * Serializable UnityEvent that passes the colliding object and its Collision2D, editable in the
 * Inspector.
 */
using Lean.Touch;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable] public class CollisionEvent : UnityEvent<GameObject,Collision2D> {}
