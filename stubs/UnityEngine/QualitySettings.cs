// Stand-in for UnityEngine (Unity engine): QualitySettings, stored values only.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int maxQueuedFrames { get; set; } = 2;
    }
}
