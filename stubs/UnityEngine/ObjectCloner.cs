// Stand-in for UnityEngine (Unity engine), stand-in only: the copy behind Object.Instantiate. Clones a
// GameObject tree with its components and their field values; references to objects or components
// inside the tree are re-pointed to the clone's counterparts (also inside lists and [Serializable]
// classes). Fields of other reference types keep the clone's own constructor values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        /// <summary>Creates the live copy (no messages yet).</summary>
        internal static GameObject CloneTree(GameObject src)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            GameObject clone = CopyObject(src, null, map, pairs);
            foreach (var (s, d) in pairs) CopyFields(s, d, map);
            return clone;
        }

        static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            if (!src.activeSelf) go.SetActive(false);
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            if (parent is not null) t.SetParentRaw(parent);
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component d = go.AddRaw(c.GetType());
                if (c is Behaviour b) ((Behaviour)d).enabledRaw = b.enabled;
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (Transform child in st.children) CopyObject(child.gameObject, t, map, pairs);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Instance fields down to (not including) the engine base classes; readonly ones left out.</summary>
        static FieldInfo[] Fields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out FieldInfo[] fs)) return fs;
                var list = new List<FieldInfo>();
                for (Type t = type; t is not null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                     && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Inst))
                        if (!f.IsInitOnly) list.Add(f);
                return fieldCache[type] = list.ToArray();
            }
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                if (Copy(f.GetValue(src), map, out object c)) f.SetValue(dst, c);
            }
        }

        /// <summary>The value for the clone; false when the clone keeps its own value.</summary>
        static bool Copy(object v, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            if (v is null) return true;
            Type t = v.GetType();
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object m)) result = m;
                return true;
            }
            if (t.IsValueType || v is string) return true;
            if (t.IsGenericType && v is IList list)
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (object e in list) n.Add(Copy(e, map, out object c) ? c : null);
                result = n;
                return true;
            }
            // The project's [Serializable] classes are deep-copied.
            if (t.Assembly == typeof(object).Assembly || !t.IsDefined(typeof(SerializableAttribute), false)) return false;
            object copy = Activator.CreateInstance(t, true);
            CopyFields(v, copy, map);
            result = copy;
            return true;
        }
    }
}
