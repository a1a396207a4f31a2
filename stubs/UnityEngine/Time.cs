// Stand-in for UnityEngine (Unity engine): game clock advanced by Host.Frame.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch real = Stopwatch.StartNew();
        internal static double now, unscaledNow, fixedNow;
        internal static float delta, unscaledDelta;
        internal static bool inFixedStep;

        public static float time => (float)(inFixedStep ? fixedNow : now);
        public static double timeAsDouble => now;
        public static float deltaTime => inFixedStep ? fixedDeltaTime : delta;
        public static float unscaledTime => (float)unscaledNow;
        public static float unscaledDeltaTime => unscaledDelta;
        public static float fixedTime => (float)fixedNow;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime => fixedDeltaTime;
        public static float timeScale { get; set; } = 1f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float smoothDeltaTime => delta;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup => (float)real.Elapsed.TotalSeconds;
        public static double realtimeSinceStartupAsDouble => real.Elapsed.TotalSeconds;
        public static float timeSinceLevelLoad => (float)(now - Host.sceneLoadTime);

        internal static void Reset()
        {
            now = unscaledNow = fixedNow = 0;
            delta = unscaledDelta = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
        }
    }
}
