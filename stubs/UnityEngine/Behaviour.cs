// Stand-in for UnityEngine (Unity engine): a component that can be enabled; engine messages found by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (destroyed || !awoken || !gameObject.activeInHierarchy) return;
                Message(value ? "OnEnable" : "OnDisable");
            }
        }
        internal bool enabledRaw { set { _enabled = value; } }
        public bool isActiveAndEnabled => _enabled && !destroyed && gameObject.activeInHierarchy;

        /// <summary>Awake once, then OnEnable when enabled.</summary>
        internal void Wake(bool enable)
        {
            if (!awoken)
            {
                awoken = true;
                Message("Awake");
                if (destroyed || !gameObject.activeInHierarchy) return;
            }
            if (enable && _enabled) Message("OnEnable");
        }

        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Finds a message method walking from the most derived type to the base; first hit wins.</summary>
        internal static MethodInfo FindMessage(Type type, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name), out MethodInfo m)) return m;
                for (Type t = type; t is not null && t != typeof(object) && m is null; t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(Flags))
                        if (mi.Name == name && !mi.IsGenericMethodDefinition) { m = mi; break; }
                cache[(type, name)] = m;
                return m;
            }
        }

        /// <summary>Invokes the named message when the type has it; exceptions are logged like Unity does.</summary>
        internal void Message(string name, params object[] args)
        {
            MethodInfo m = FindMessage(GetType(), name);
            if (m is not null) Call(m, args);
        }

        internal object Call(MethodInfo m, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] a = new object[ps.Length];
            for (int i = 0; i < a.Length; i++)
                a[i] = args != null && i < args.Length ? args[i] : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
            try
            {
                return m.Invoke(this, a);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }
    }
}
