// Stand-in for the A* Pathfinding Project: the local-avoidance agent component (settings only).
namespace Pathfinding.RVO
{
    public class RVOController : VersionedMonoBehaviour
    {
        public float radius = 0.5f;
        public float height = 2f;
        public float priority = 0.5f;
    }
}
