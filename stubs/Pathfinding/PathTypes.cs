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

        // While a lock is held, started paths wait; releasing the last lock calculates them.
        public struct GraphUpdateLock
        {
            PathProcessor owner;
            bool held;

            internal GraphUpdateLock(PathProcessor owner) { this.owner = owner; held = true; owner.locks++; }

            public void Release()
            {
                if (!held) return;
                held = false;
                if (--owner.locks > 0) return;
                Path[] waiting = owner.pending.ToArray();
                owner.pending.Clear();
                foreach (Path p in waiting) AstarPath.Calculate(p);
            }
        }
    }

    public interface IWorkItemContext
    {
        void SetGraphDirty(NavGraph graph);
    }

    public struct AstarWorkItem
    {
        public Action init;
        public Action<IWorkItemContext> initWithContext;
        public Func<bool, bool> update;
        public Func<IWorkItemContext, bool, bool> updateWithContext;

        public AstarWorkItem(Func<bool, bool> update) : this() { this.update = update; }
        public AstarWorkItem(Action init, Func<bool, bool> update = null) : this() { this.init = init; this.update = update; }
        public AstarWorkItem(Action<IWorkItemContext> init, Func<IWorkItemContext, bool, bool> update = null) : this() { initWithContext = init; updateWithContext = update; }
    }
}
