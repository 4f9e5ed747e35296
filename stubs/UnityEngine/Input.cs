// Stands in for UnityEngine.Input (with KeyCode, Touch, TouchPhase): the keys and touches the
// host set for the current frame; a touch also reads as the left mouse button.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly List<KeyCode> s_NextKeys = new List<KeyCode>();
        internal static readonly List<Vector2> s_NextTouches = new List<Vector2>();
        static readonly List<KeyCode> s_Keys = new List<KeyCode>();
        static Touch[] s_Touches = new Touch[0];
        static Vector3 s_MousePosition;

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Keys.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return s_Keys.Contains(key);
        }

        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }

        public static int touchCount { get { return s_Touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }

        public static Vector3 mousePosition { get { return s_MousePosition; } }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_Touches.Length > 0;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_Touches.Length > 0;
        }

        internal static void BeginFrame()
        {
            s_Keys.AddRange(s_NextKeys);
            s_NextKeys.Clear();
            s_Touches = new Touch[s_NextTouches.Count];
            for (int i = 0; i < s_Touches.Length; i++)
            {
                s_Touches[i] = new Touch { fingerId = i, position = s_NextTouches[i], phase = TouchPhase.Began };
                s_MousePosition = new Vector3(s_NextTouches[i].x, s_NextTouches[i].y, 0f);
            }
            s_NextTouches.Clear();
        }

        internal static void EndFrame()
        {
            s_Keys.Clear();
            s_Touches = new Touch[0];
        }

        internal static void Reset()
        {
            s_NextKeys.Clear();
            s_NextTouches.Clear();
            EndFrame();
            s_MousePosition = Vector3.zero;
        }
    }
}
