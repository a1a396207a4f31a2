// Stand-in for UnityEngine (Unity engine): GameObject with components, active state, tag, layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>Every live (not destroyed, not template) GameObject in creation order.</summary>
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool isTemplate;
        bool _activeSelf = true;

        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when the tag is not defined
        /// in the project.
        /// </summary>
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

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool template)
        {
            this.name = name;
            isTemplate = template;
            AddRaw(typeof(Transform));
            if (!template) all.Add(this);
        }

        /// <summary>Creates a component without messages (used by Instantiate and prefab loading).</summary>
        internal Component AddRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            components.Add(c);
            if (c is Behaviour b && !isTemplate) Host.behaviours.Add(b);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            Component c = AddRaw(typeof(T));
            if (c is Behaviour b && activeInHierarchy) b.Wake(true);
            return (T)c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }
        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null && (component is not Object o || o);
        }

        public T GetComponentInChildren<T>()
        {
            var list = new List<T>();
            Collect(false, list, true);
            return list.Count > 0 ? list[0] : default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(includeInactive, list, false);
            return list.ToArray();
        }
        void Collect<T>(bool includeInactive, List<T> list, bool firstOnly)
        {
            if (!includeInactive && !ActiveInTree) return;
            foreach (Component c in components)
            {
                if (c is not T t) continue;
                list.Add(t);
                if (firstOnly) return;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(includeInactive, list, firstOnly);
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

        /// <summary>
        /// Only an exact name match on an active object counts here, whereas Unity also treats a
        /// name containing '/' as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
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
