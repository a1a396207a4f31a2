// Stand-in for UnityEngine (Unity engine): GameObject with components, active state, tag, layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>Every live (not destroyed, not template) GameObject in creation order.</summary>
        internal static readonly List<GameObject> all = new List<GameObject>();
        [ThreadStatic] internal static GameObject constructing;

        internal readonly List<Component> components = new List<Component>();
        internal bool isTemplate;
        bool _activeSelf = true;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform => (Transform)components[0];
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => !destroyed && !isTemplate && ActiveInTree;
        /// <summary>activeSelf through the parent chain, ignoring template state (prefab assets count as active).</summary>
        internal bool ActiveInTree
        {
            get
            {
                if (!_activeSelf) return false;
                Transform p = transform.parent;
                return p is null || p.gameObject.ActiveInTree;
            }
        }
        public bool isStatic { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool template)
        {
            this.name = name;
            isTemplate = template;
            Make(typeof(Transform));
            if (!template) all.Add(this);
        }

        Component Make(Type type)
        {
            constructing = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            finally { constructing = null; }
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && !isTemplate) Host.behaviours.Add(b);
            return c;
        }

        /// <summary>Creates a component without messages (used by Instantiate and prefab loading).</summary>
        internal Component AddRaw(Type type) => type == typeof(Transform) ? transform : Make(type);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return transform;
            Component c = Make(componentType);
            if (c is Behaviour b && activeInHierarchy) b.Wake(true);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null && (component is not Object o || o);
        }
        public T[] GetComponents<T>() => Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c);
        public Component[] GetComponents(Type type) => components.FindAll(type.IsInstanceOfType).ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            Collect(type, includeInactive, list, true);
            return list.Count > 0 ? list[0] : null;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            Collect(type, includeInactive, list, false);
            return list.ToArray();
        }
        void Collect(Type type, bool includeInactive, List<Component> list, bool firstOnly)
        {
            if (!includeInactive && !ActiveInTree) return;
            foreach (Component c in components)
            {
                if (!type.IsInstanceOfType(c)) continue;
                list.Add(c);
                if (firstOnly) return;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(type, includeInactive, list, firstOnly);
                if (firstOnly && list.Count > 0) return;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool before = activeInHierarchy;
            _activeSelf = value;
            if (activeInHierarchy != before) Activate(!before);
        }

        /// <summary>Sends Awake/OnEnable (on) or OnDisable (off) through the subtree whose activeInHierarchy changed.</summary>
        internal void Activate(bool on)
        {
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && !b.destroyed)
                {
                    if (on) b.Wake(b.enabled);
                    else if (b.enabled && b.awoken) b.Message("OnDisable");
                }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject._activeSelf) child.gameObject.Activate(on);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in all)
                    if (go.transform.parent is null && go.name == rootName && go.activeInHierarchy)
                    {
                        if (slash < 0) return go;
                        Transform t = go.transform.Find(path.Substring(slash + 1));
                        if (t is not null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (GameObject go in all)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            bool active = activeInHierarchy;
            SendDestroy(active);
            transform.parent?.children.Remove(transform);
            transform.parentRaw = null;
            MarkDestroyed();
        }
        void SendDestroy(bool active)
        {
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && !b.destroyed && b.awoken)
                {
                    if (active && b.enabled) b.Message("OnDisable");
                    b.Message("OnDestroy");
                }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.SendDestroy(active && child.gameObject._activeSelf);
        }
        void MarkDestroyed()
        {
            destroyed = true;
            all.Remove(this);
            Host.kept.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
                if (c is Behaviour b) Host.behaviours.Remove(b);
            }
            foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
        }
    }
}
