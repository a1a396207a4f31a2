// Stand-in for FairyGUI: GComponent, a UI object holding child objects in display order.
using System.Collections.Generic;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        internal readonly List<GObject> _children = new List<GObject>();
        // The UIPanel whose ui this is (null otherwise).
        internal UIPanel panel;

        public int numChildren => _children.Count;

        public GObject AddChild(GObject child) => AddChildAt(child, _children.Count);

        // A child of this component already moves to the index.
        public GObject AddChildAt(GObject child, int index)
        {
            if (child.parent == this) _children.Remove(child);
            else child.parent?.RemoveChild(child);
            _children.Insert(index, child);
            child.parent = this;
            OnChildrenChanged();
            return child;
        }

        public GObject RemoveChild(GObject child, bool dispose = false)
        {
            if (!_children.Remove(child)) return child;
            child.parent = null;
            if (dispose) child.Dispose();
            OnChildrenChanged();
            return child;
        }

        public GObject GetChild(string name) => _children.Find(c => c.name == name);

        // null past the last child (UIManager.GetFirstChildInGList checks for it).
        public GObject GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        // Called when children are added, removed, reordered or resized.
        internal virtual void OnChildrenChanged() { }

        public override void Dispose()
        {
            foreach (GObject c in _children.ToArray()) c.Dispose();
            base.Dispose();
        }
    }
}
