// Stand-in for UnityEngine (Unity engine): coroutine wait until the end of the current frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame
    {
    }
}
