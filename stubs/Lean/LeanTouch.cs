// Replacement for Lean Touch (Lean.Touch): the scene's LeanTouch component turns Input's touches
// into fingers each frame, before the other scripts' Update, and raises the finger events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public int Index;
        public float Age;
        public bool StartedOverGui, IsOverGui;
        public Vector2 StartScreenPosition, LastScreenPosition, ScreenPosition;
        internal bool Up;

        public Vector2 ScreenDelta => ScreenPosition - LastScreenPosition;

        public Vector3 GetWorldPosition(float distance, Camera camera = null) => World(ScreenPosition, distance, camera);
        public Vector3 GetLastWorldPosition(float distance, Camera camera = null) => World(LastScreenPosition, distance, camera);
        public Vector3 GetWorldDelta(float distance, Camera camera = null) =>
            GetWorldPosition(distance, camera) - GetLastWorldPosition(distance, camera);

        static Vector3 World(Vector2 screen, float distance, Camera camera) =>
            (camera ?? Camera.main).ScreenToWorldPoint(new Vector3(screen.x, screen.y, distance));
    }

    [DefaultExecutionOrder(-100)]
    public class LeanTouch : MonoBehaviour
    {
        /// <summary>A release within this many seconds of the press is a tap or a swipe.</summary>
        public static float TapThreshold = 0.2f;
        /// <summary>Pixels a finger must move for its release to be a swipe rather than a tap.</summary>
        public static float SwipeThreshold = 50;

        /// <summary>The fingers down, in touch order; a lifted finger stays through its up events.</summary>
        public static List<LeanFinger> Fingers = new List<LeanFinger>();

        public static event Action<LeanFinger> OnFingerDown, OnFingerSet, OnFingerUp, OnFingerTap, OnFingerSwipe;

        void Update()
        {
            Fingers.RemoveAll(f => f.Up);
            var touches = Input.touches;
            foreach (var finger in Fingers.ToList())
            {
                var touch = touches.FirstOrDefault(t => t.fingerId == finger.Index);
                finger.Up = !touches.Any(t => t.fingerId == finger.Index);
                finger.LastScreenPosition = finger.ScreenPosition;
                if (finger.Up) continue;
                finger.Age += Time.deltaTime;
                finger.ScreenPosition = touch.position;
                finger.IsOverGui = touch.overUI;
            }
            foreach (var touch in touches.Where(t => !Fingers.Any(f => f.Index == t.fingerId)))
            {
                var finger = new LeanFinger { Index = touch.fingerId, StartedOverGui = touch.overUI, IsOverGui = touch.overUI, StartScreenPosition = touch.position, LastScreenPosition = touch.position, ScreenPosition = touch.position };
                Fingers.Add(finger);
                OnFingerDown?.Invoke(finger);
            }
            foreach (var finger in Fingers.ToList())
            {
                if (!finger.Up) { OnFingerSet?.Invoke(finger); continue; }
                OnFingerUp?.Invoke(finger);
                if (finger.Age > TapThreshold) continue;
                if ((finger.ScreenPosition - finger.StartScreenPosition).magnitude < SwipeThreshold) OnFingerTap?.Invoke(finger);
                else OnFingerSwipe?.Invoke(finger);
            }
        }
    }

    public static class LeanGesture
    {
        /// <summary>This frame's spread of the fingers over last frame's; 1 with fewer than two.</summary>
        public static float GetPinchScale(float wheelSensitivity = 0)
        {
            var fingers = LeanTouch.Fingers.Where(f => !f.Up).ToList();
            if (fingers.Count < 2) return 1;
            float last = Spread(fingers.Select(f => f.LastScreenPosition).ToList());
            return last > 0 ? Spread(fingers.Select(f => f.ScreenPosition).ToList()) / last : 1;
        }

        static float Spread(List<Vector2> points)
        {
            var center = points.Aggregate(Vector2.zero, (a, b) => a + b) / points.Count;
            return points.Average(p => Vector2.Distance(p, center));
        }
    }
}
