// Stand-in for the A* Pathfinding Project: GraphUpdateScene asks AstarPath to update the graphs
// inside its object's collider bounds.
using UnityEngine;

namespace Pathfinding
{
    public class GraphUpdateScene : VersionedMonoBehaviour
    {
        public bool updatePhysics = true, modifyWalkability, setWalkability;
        public int penaltyDelta;

        public void Apply()
        {
            Collider c = GetComponent<Collider>();
            Bounds b = c != null ? c.bounds : new Bounds(transform.position, Vector3.zero);
            var guo = new GraphUpdateObject(b) { updatePhysics = updatePhysics, modifyWalkability = modifyWalkability, setWalkability = setWalkability, addPenalty = penaltyDelta };
            if (AstarPath.active != null) AstarPath.active.UpdateGraphs(guo);
        }
    }
}
