// Stand-in for UnityEngine (Unity engine): QualitySettings, stored values only.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int maxQueuedFrames { get; set; } = 2;
        public static int vSyncCount { get; set; } = 1;
    }
}
