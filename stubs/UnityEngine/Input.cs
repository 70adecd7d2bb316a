// Stand-in for Unity's input (UnityEngine): the touches, tilt and keys that the host gives.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { S = 115 }

    public struct Touch
    {
        public int fingerId;
        /// <summary>Pixels from the bottom left of the screen.</summary>
        public Vector2 position;
        /// <summary>Whether the touch lies over the UI.</summary>
        public bool overUI;
    }

    public static class Input
    {
        static List<Touch> given = new List<Touch>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static Vector3 acceleration { get; set; }
        /// <summary>When false, only the first touch is seen.</summary>
        public static bool multiTouchEnabled { get; set; } = true;
        public static Touch[] touches => given.Take(multiTouchEnabled ? given.Count : 1).ToArray();

        /// <summary>The fingers down from now on; none lifts them.</summary>
        public static void SetTouches(params Touch[] touches) => given = touches.ToList();
        /// <summary>K is down during the next frame.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            given.Clear();
            pressed.Clear();
            down.Clear();
            acceleration = Vector3.zero;
            multiTouchEnabled = true;
        }
    }
}
