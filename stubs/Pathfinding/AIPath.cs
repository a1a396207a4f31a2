// Stand-in for the A* Pathfinding Project: AIPath. No navmesh here: while canMove it moves its
// transform straight toward destination at maxSpeed each Update (canSearch picks up a new
// destination) and calls the project's reachedCallBack once on each arrival.
using System;
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : VersionedMonoBehaviour
    {
        public float maxSpeed;
        public bool canMove = true;
        public bool canSearch = true;
        public Action reachedCallBack;

        Vector3 dest, pathEnd;
        bool hasDest, hasPath, reachedEndOfPath;

        public Vector3 destination
        {
            get { return dest; }
            set { dest = value; hasDest = true; reachedEndOfPath = false; }
        }

        void Update()
        {
            if (canSearch && hasDest) { pathEnd = dest; hasPath = true; }
            if (!canMove || !hasPath || reachedEndOfPath) return;
            Vector3 pos = transform.position;
            Vector3 d = pathEnd - pos;
            float dist = d.magnitude, step = maxSpeed * Time.deltaTime;
            transform.position = dist <= step ? pathEnd : pos + d * (step / dist);
            if (dist <= step)
            {
                reachedEndOfPath = true;
                reachedCallBack?.Invoke();
            }
        }
    }
}
