// Stands in for UnityEngine.Input (with KeyCode, Touch, TouchPhase): the keys and touches the
// host set for the current frame.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keys and touches queued by Host are visible during the next step only.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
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
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly List<KeyCode> s_NextKeys = new List<KeyCode>();
        internal static readonly List<Vector2> s_NextTouches = new List<Vector2>();
        static readonly List<KeyCode> s_Keys = new List<KeyCode>();
        static Touch[] s_Touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Keys.Contains(key);
        }

        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }

        public static int touchCount { get { return s_Touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }

        internal static void BeginFrame()
        {
            s_Keys.AddRange(s_NextKeys);
            s_NextKeys.Clear();
            s_Touches = new Touch[s_NextTouches.Count];
            for (int i = 0; i < s_Touches.Length; i++)
            {
                // Each touch lasts one frame as Began and never reaches Unity's later phases.
                s_Touches[i] = new Touch { position = s_NextTouches[i], phase = TouchPhase.Began };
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
        }
    }
}
