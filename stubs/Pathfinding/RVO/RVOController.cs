// Stand-in for the A* Pathfinding Project: the local-avoidance agent component (settings only).
namespace Pathfinding.RVO
{
    public class RVOController : VersionedMonoBehaviour
    {
    }
}
