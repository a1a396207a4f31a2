// Stand-in for the A* Pathfinding Project: graph-side data types (plain holders; this stand-in has
// no node graphs, paths run straight).
using UnityEngine;

namespace Pathfinding
{
    public class NavGraph
    {
    }

    public class GraphNode
    {
    }

    public class AstarData
    {
        public NavGraph[] graphs = new NavGraph[0];
    }

    public struct NNInfo
    {
        public readonly Vector3 position;
        public NNInfo(Vector3 position) { this.position = position; }
    }

    public class NNConstraint
    {
    }

    public struct Progress
    {
        public readonly float progress;
        public Progress(float progress) { this.progress = progress; }
    }

    public class AstarColor
    {
    }

    public class PathHandler
    {
    }

    public class NavmeshUpdates
    {
    }

    public class EuclideanEmbedding
    {
    }

    public class GraphUpdateObject
    {
        public Bounds bounds;
        public bool updatePhysics;

        public GraphUpdateObject(Bounds b) { bounds = b; }
    }
}
