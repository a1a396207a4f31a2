// Stand-in for UnityEngine (Unity engine): base of the objects a coroutine may yield.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
