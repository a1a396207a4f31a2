// Stand-in for UnityEngine (Unity engine): base of every engine object; fake null after Destroy,
// Instantiate (tree clone with re-pointed references), Destroy deferred to the end of the frame.
using System;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal static bool Alive(Object o) => o is not null && !o.destroyed;

        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && destroyed;
        }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, position, rotation);

        // Under a parent the copy keeps its local values; at the root it takes the given or the prefab's pose.
        static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot)
        {
            if (!Alive(original)) throw new ArgumentException("Instantiate: the original is null or destroyed");
            GameObject srcGo = (GameObject)original;
            GameObject clone = ObjectCloner.CloneTree(srcGo);
            clone.name = srcGo.name + "(Clone)";
            Transform t = clone.transform;
            if (parent is not null) t.SetParentRaw(parent);
            else if (pos.HasValue)
            {
                t.localPosition = pos.Value;
                t.localRotation = rot.Value;
            }
            if (clone.activeInHierarchy) clone.Activate(true);
            return clone;
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (Alive(obj)) Host.QueueDestroy(obj, t);
        }

        /// <summary>Destroys now, sending OnDisable/OnDestroy. GameObject and Component override it.</summary>
        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target) => Host.kept.Add(target as GameObject ?? ((Component)target).gameObject);
    }
}
