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
        public readonly GraphNode node;
        public readonly Vector3 position;
        public NNInfo(GraphNode node, Vector3 position) { this.node = node; this.position = position; }
    }

    public class NNConstraint
    {
        public bool constrainWalkability = true, constrainTags = true, constrainDistance = true;
        public static NNConstraint None => new NNConstraint { constrainWalkability = false, constrainTags = false, constrainDistance = false };
    }

    public struct Progress
    {
        public readonly float progress;
        public readonly string description;
        public Progress(float progress, string description) { this.progress = progress; this.description = description; }
        public override string ToString() => progress.ToString("0.0") + " " + description;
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
        public bool updatePhysics = true;

        public GraphUpdateObject() { }
        public GraphUpdateObject(Bounds b) { bounds = b; }
    }
}
