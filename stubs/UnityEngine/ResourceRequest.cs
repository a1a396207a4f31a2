// Stand-in for UnityEngine (Unity engine): asynchronous Resources load; done on the next frame.
namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        readonly Object loaded;
        internal ResourceRequest(Object asset) { loaded = asset; }
        public Object asset => isDone ? loaded : null;
    }
}
