// Stand-in for UnityEngine (Unity engine): a part attached to a GameObject; lookups forward to it.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() => go.GetComponent<T>();
        public bool TryGetComponent<T>(out T component) => go.TryGetComponent(out component);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

        internal override void DestroyNow()
        {
            if (destroyed) return;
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
