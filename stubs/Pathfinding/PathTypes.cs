// Stand-in for the A* Pathfinding Project: paths (computed as a straight line from start to end),
// the path processor's pause lock, and work items.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class Path
    {
        public Vector3 startPoint, endPoint;
        public List<Vector3> vectorPath = new List<Vector3>();
        public OnPathDelegate callback;
        public bool error;
        public string errorLog = "";
        internal bool done;

        public bool IsDone() => done;
    }

    public class PathProcessor
    {
        internal int locks;
        internal readonly List<Path> pending = new List<Path>();

        // While a lock is held, started paths wait.
        public struct GraphUpdateLock
        {
            internal GraphUpdateLock(PathProcessor owner) { owner.locks++; }
        }
    }

    public interface IWorkItemContext
    {
    }

    public struct AstarWorkItem
    {
        public Action init;
        public Action<IWorkItemContext> initWithContext;
        public Func<bool, bool> update;
        public Func<IWorkItemContext, bool, bool> updateWithContext;

        public AstarWorkItem(Action init, Func<bool, bool> update = null) : this() { this.init = init; this.update = update; }
        public AstarWorkItem(Action<IWorkItemContext> init, Func<IWorkItemContext, bool, bool> update = null) : this() { initWithContext = init; updateWithContext = update; }
    }
}
