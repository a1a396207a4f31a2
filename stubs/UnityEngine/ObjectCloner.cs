// Stand-in for UnityEngine (Unity engine), stand-in only: the copy behind Object.Instantiate. Clones a
// GameObject tree with its components and their field values; references to objects or components
// inside the tree are re-pointed to the clone's counterparts (also inside lists, arrays and [Serializable]
// classes). Fields of other non-serializable reference types keep the clone's own constructor values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        /// <summary>Creates the live copy (no messages yet); map gets every source object and component.</summary>
        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var pairs = new List<(Component, Component)>();
            GameObject clone = CopyObject(src, null, map, pairs);
            foreach (var (s, d) in pairs) CopyFields(s, d, map);
            return clone;
        }

        static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, isStatic = src.isStatic };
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
                if (c is Transform || c.destroyed) continue;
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

        /// <summary>Instance fields down to (not including) the engine base classes; [NonSerialized] left out.</summary>
        static FieldInfo[] Fields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out FieldInfo[] fs)) return fs;
                var list = new List<FieldInfo>();
                for (Type t = type; t is not null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                     && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Inst))
#pragma warning disable SYSLIB0050 // [NonSerialized] is exactly what Unity honours here
                        if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly) list.Add(f);
#pragma warning restore SYSLIB0050
                return fieldCache[type] = list.ToArray();
            }
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                object v = f.GetValue(src);
                if (v is null) { f.SetValue(dst, null); continue; }
                if (Copy(v, map, depth, out object c)) f.SetValue(dst, c);
            }
        }

        /// <summary>The value for the clone; false when the clone keeps its own value.</summary>
        static bool Copy(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v is null) return true;
            Type t = v.GetType();
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object m)) result = m;
                return true;
            }
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return true;
            if (v is Delegate || depth > 8) return false;
            if (t.IsArray)
            {
                var a = (Array)v;
                Array n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    n.SetValue(Copy(a.GetValue(i), map, depth + 1, out object e) ? e : null, i);
                result = n;
                return true;
            }
            if (t.IsGenericType && v is IList list)
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (object e in list) n.Add(Copy(e, map, depth + 1, out object c) ? c : null);
                result = n;
                return true;
            }
            if (t.IsGenericType && v is IDictionary dict)
            {
                var n = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict)
                    if (Copy(e.Key, map, depth + 1, out object k) && k is not null)
                        n[k] = Copy(e.Value, map, depth + 1, out object c) ? c : null;
                result = n;
                return true;
            }
            // Unity structs are plain values; [Serializable] classes/structs (and UnityEngine data classes) are deep-copied.
            if (t.IsValueType && (t.Namespace == "UnityEngine" || !t.IsDefined(typeof(SerializableAttribute), false))) return true;
            bool own = t.Assembly != typeof(object).Assembly;
            if (!own || !(t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace == "UnityEngine")) return t.IsValueType;
            object copy = t.IsValueType ? CloneBox(v)
                : t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) is not null
                    ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, copy, map, depth + 1);
            result = copy;
            return true;
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object CloneBox(object boxed) => memberwiseClone.Invoke(boxed, null);
    }
}
