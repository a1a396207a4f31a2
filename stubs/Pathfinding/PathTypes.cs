// Stand-in for the A* Pathfinding Project: paths (a straight line from start to end), the path
// processor's pause lock (this stand-in holds nothing back) and work items.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class Path
    {
        public Vector3 startPoint, endPoint;
        public List<Vector3> vectorPath;

        public bool IsDone() => vectorPath != null;
    }

    public class PathProcessor
    {
        public struct GraphUpdateLock
        {
        }
    }

    public interface IWorkItemContext
    {
    }

    public struct AstarWorkItem
    {
        public Action init;
    }
}
