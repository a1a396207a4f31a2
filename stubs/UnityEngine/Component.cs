// Stand-in for UnityEngine (Unity engine): a part attached to a GameObject; lookups forward to it.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public Component()
        {
            go = GameObject.constructing;
            GameObject.constructing = null;
        }

        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform => go?.transform;
        public override string name { get { return go?.name; } set { if (go is not null) go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool CompareTag(string tag) => go.tag == tag;

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => go.TryGetComponent(out component);
        public bool TryGetComponent(Type type, out Component component) => go.TryGetComponent(type, out component);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public Component[] GetComponents(Type type) => go.GetComponents(type);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => go.GetComponentInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            if (this is Behaviour b && b.awoken)
            {
                if (b.enabled && go.activeInHierarchy) b.Message("OnDisable");
                b.Message("OnDestroy");
            }
            destroyed = true;
            go.components.Remove(this);
            if (this is Behaviour be) Host.behaviours.Remove(be);
        }
    }
}
