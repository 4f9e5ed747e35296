// Stands in for UnityEngine.Time: simulated time, advanced by the host one fixed step a frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static float s_DeltaTime = 1f / 30f;
        internal static int s_FrameCount;

        public static float time { get { return (float)s_Time; } }

        public static float deltaTime { get { return s_DeltaTime; } }

        public static float realtimeSinceStartup { get { return (float)s_Time; } }

        public static int frameCount { get { return s_FrameCount; } }
    }
}
