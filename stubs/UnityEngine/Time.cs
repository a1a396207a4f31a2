// Stand-in for UnityEngine (Unity engine): game clock advanced by Host.Frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        internal static float delta;
        internal static int frameCount;

        public static float time => (float)now;
        public static float deltaTime => delta;
        public static float fixedDeltaTime => 0.02f;

        internal static void Reset()
        {
            now = 0;
            delta = 0f;
            frameCount = 0;
        }
    }
}
