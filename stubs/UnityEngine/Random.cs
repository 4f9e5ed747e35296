// Stands in for UnityEngine.Random: Range (int max exclusive, float max inclusive), value, InitState.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        public static void InitState(int seed)
        {
            // A seed gives other numbers here than the same seed gives in Unity, whose generator
            // is a different one.
            s_Random = new System.Random(seed);
        }

        public static float value
        {
            get { return s_Random.Next(0, (1 << 24) + 1) / (float)(1 << 24); }
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : minInclusive + s_Random.Next(maxExclusive - minInclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }
    }
}
