// Stand-in for UnityEngine.Random (Unity is not available here): random numbers from one seedable generator.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // A float between min and max, both included.
        public static float Range(float min, float max)
        {
            const int steps = 1 << 24;
            float t = generator.Next(0, steps + 1) / (float)steps;
            return min + (max - min) * t;
        }

        // An int from min up to max - 1; min when max <= min.
        public static int Range(int min, int max)
        {
            if (max <= min)
                return min;
            return generator.Next(min, max);
        }
    }
}
