// Stands in for UnityEngine.Screen: a fixed screen size the host may set (Host.SetScreen).
namespace UnityEngine
{
    public static class Screen
    {
        internal static int s_Width = 1280;
        internal static int s_Height = 720;

        public static int width { get { return s_Width; } }

        public static int height { get { return s_Height; } }
    }
}
