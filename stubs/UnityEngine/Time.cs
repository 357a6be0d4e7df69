// Stand-in for UnityEngine.Time (Unity is not available here): scaled and real time, advanced by the stand-in's frame loop.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; private set; }

        public static float timeScale { get; set; } = 1f;

        public static float unscaledDeltaTime { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; private set; }

        internal static void BeginFrame(float realStep)
        {
            frameCount++;
            unscaledDeltaTime = realStep;
            unscaledTime += realStep;
            // No maximumDeltaTime cap here, unlike Unity, which limits deltaTime.
            deltaTime = realStep * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = 0;
            time = 0;
            timeScale = 1f;
            unscaledDeltaTime = 0;
            unscaledTime = 0;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
