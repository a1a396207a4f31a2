// Stand-in for UnityEngine (Unity engine): an operation that finishes over frames (Host advances pending ones).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; protected set; }
        public float progress { get; protected set; }
        public bool allowSceneActivation { get; set; } = true;

        /// <summary>An operation already finished (e.g. Resources.UnloadUnusedAssets).</summary>
        internal AsyncOperation(bool finished)
        {
            if (finished) { isDone = true; progress = 1f; }
            else Host.operations.Add(this);
        }
        protected AsyncOperation() : this(false) { }

        /// <summary>Called once a frame by Host while pending; the default finishes on the first call.</summary>
        internal virtual void Advance() => Finish();

        protected void Finish()
        {
            if (isDone) return;
            isDone = true;
            progress = 1f;
            Host.operations.Remove(this);
        }
    }
}
