// Stand-in for the A* Pathfinding Project: base class of its components.
using UnityEngine;

namespace Pathfinding
{
    public abstract class VersionedMonoBehaviour : MonoBehaviour
    {
    }
}
