// Stand-in for UnityEngine.Screen and SleepTimeout (Unity is not available here): a screen size the host or a test may set.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; }

        public static int height { get; private set; }

        public static int sleepTimeout { get; set; }

        /// <summary>The stand-in's own: the size of the screen the game runs on.</summary>
        public static void SetResolution(int w, int h)
        {
            width = w;
            height = h;
        }

        internal static void Reset()
        {
            width = 720;
            height = 1280;
            sleepTimeout = 0;
        }

        static Screen()
        {
            Reset();
        }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
