// Stand-in for UnityEngine (Unity engine): Physics queries and trigger messages against enabled BoxColliders
// on active objects, using their world (axis-aligned) bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        // every layer but "Ignore Raycast" (2)
        const int DefaultRaycastLayers = ~(1 << 2);

        static Physics()
        {
            Host.onReset += () => s_Touching = new HashSet<(Collider, Collider)>();
        }

        internal static List<BoxCollider> ActiveColliders()
        {
            List<BoxCollider> list = new List<BoxCollider>();
            foreach (GameObject go in GameObject.all)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is BoxCollider b && b.enabled) list.Add(b);
            return list;
        }

        // Slab test: entry distance; false when missed or when the origin is inside the box
        // (a Unity raycast does not hit a collider it starts in).
        static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float dist)
        {
            Vector3 mn = b.min, mx = b.max;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            dist = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < mn[i] || o[i] > mx[i]) return false;
                    continue;
                }
                float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > tmin) { tmin = t1; axis = i; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (axis < 0 || tmin < 0f) return false;
            dist = tmin;
            return true;
        }

        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            if (d.sqrMagnitude == 0f) return hits;
            foreach (BoxCollider c in ActiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (RayBox(origin, d, c.bounds, out float dist) && dist <= maxDistance)
                    hits.Add(new RaycastHit { point = origin + d * dist, distance = dist, collider = c });
            }
            return hits;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            foreach (RaycastHit h in Cast(ray.origin, ray.direction, maxDistance, layerMask))
                if (!found || h.distance < hitInfo.distance) { hitInfo = h; found = true; }
            return found;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) =>
            Cast(origin, direction, maxDistance, DefaultRaycastLayers).ToArray();

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> list = new List<Collider>();
            foreach (BoxCollider c in ActiveColliders())
                if (c.bounds.SqrDistance(position) <= radius * radius) list.Add(c);
            return list.ToArray();
        }

        // ---- trigger messages ----

        static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        // Called by Host once a frame: OnTriggerEnter for pairs that started overlapping, OnTriggerStay for pairs
        // still overlapping.
        internal static void StepTriggers()
        {
            List<BoxCollider> cols = ActiveColliders();
            Bounds[] bounds = new Bounds[cols.Count];
            for (int i = 0; i < cols.Count; i++) bounds[i] = cols[i].bounds;
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    BoxCollider a = cols[i], b = cols[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject) continue;
                    if (!bounds[i].Intersects(bounds[j])) continue;
                    var key = s_Touching.Contains((b, a)) ? (b, a) : (a, b);
                    now.Add(key);
                }
            HashSet<(Collider, Collider)> before = s_Touching;
            s_Touching = new HashSet<(Collider, Collider)>(now);

            foreach (var p in now)
            {
                string msg = before.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
                Send(p.Item1, msg, p.Item2);
                Send(p.Item2, msg, p.Item1);
            }
        }

        static void Send(Collider self, string message, Collider other)
        {
            if (self == null || other == null) return;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled) mb.Message(message, other);
        }
    }
}
