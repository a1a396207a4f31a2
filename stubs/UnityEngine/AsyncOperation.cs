// Stand-in for UnityEngine (Unity engine): an operation that finishes over frames (Host advances pending ones).
namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;

        /// <summary>Called once a frame by Host while pending.</summary>
        internal virtual void Advance() { }
    }
}
