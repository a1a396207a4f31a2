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

        public T GetComponent<T>() => go.GetComponent<T>();
        public bool TryGetComponent<T>(out T component) => go.TryGetComponent(out component);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);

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
