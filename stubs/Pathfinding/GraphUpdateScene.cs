// Stand-in for the A* Pathfinding Project: the GraphUpdateScene component (no settings are used).
using UnityEngine;

namespace Pathfinding
{
    public class GraphUpdateScene : VersionedMonoBehaviour
    {
    }
}
