// Stand-in for UnityEngine.Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return max > min ? random.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            // Never returns max, while Unity's float Range includes it.
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
