/*
 * Serializable UnityEvent types that pass the acting object and finger, plus a float or a bool, so
 * they can be set in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;
using Lean.Touch;

[System.Serializable] public class ObjectAndFingerEvent : UnityEvent<GameObject, LeanFinger> {}
[System.Serializable] public class ObjectAndFingerFloatEvent : UnityEvent<GameObject, LeanFinger, float> {}
[System.Serializable] public class ObjectAndFingerBoolEvent : UnityEvent<GameObject, LeanFinger, bool> {}
