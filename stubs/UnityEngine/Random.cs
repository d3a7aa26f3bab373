// Stand-in for UnityEngine.Random (Unity is not available here), seeded by InitState.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
        /// <summary>
        /// Stays below 1, unlike Unity's value, which can return 1.
        /// </summary>
        public static float value { get { return (float)generator.NextDouble(); } }
    }
}
