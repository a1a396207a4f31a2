// Stand-in for UnityEngine (Unity engine): game clock advanced by Host.Frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double now, fixedNow;
        internal static float delta;
        internal static bool inFixedStep;

        public static float time => (float)(inFixedStep ? fixedNow : now);
        public static double timeAsDouble => now;
        public static float deltaTime => inFixedStep ? fixedDeltaTime : delta;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            now = fixedNow = 0;
            delta = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
        }
    }
}
