// Stand-in for FairyGUI: GComponent, a UI object holding child objects in display order.
using System;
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

        public GObject AddChildAt(GObject child, int index)
        {
            if (child == null || child == this) throw new ArgumentException("FairyGUI: invalid child");
            if (index < 0 || index > _children.Count) throw new ArgumentOutOfRangeException(nameof(index), "Invalid child index: " + index);
            if (child.parent == this)
            {
                SetChildIndex(child, index);
                return child;
            }
            child.parent?.RemoveChild(child);
            _children.Insert(index, child);
            child.parent = this;
            OnChildrenChanged();
            return child;
        }

        public GObject RemoveChild(GObject child, bool dispose = false)
        {
            int i = _children.IndexOf(child);
            return i < 0 ? child : RemoveChildAt(i, dispose);
        }

        public GObject RemoveChildAt(int index, bool dispose = false)
        {
            GObject child = GetChildAt(index);
            _children.RemoveAt(index);
            child.parent = null;
            if (dispose) child.Dispose();
            OnChildrenChanged();
            return child;
        }

        public GObject GetChild(string name) => _children.Find(c => c.name == name);

        public GObject GetChildAt(int index)
        {
            if (index < 0 || index >= _children.Count)
                throw new ArgumentOutOfRangeException(nameof(index), "Invalid child index: " + index + ">" + _children.Count);
            return _children[index];
        }

        public void SetChildIndex(GObject child, int index)
        {
            int old = _children.IndexOf(child);
            if (old < 0) throw new ArgumentException("FairyGUI: not a child of this component");
            if (index < 0) index = 0;
            if (index >= _children.Count) index = _children.Count - 1;
            if (old == index) return;
            _children.RemoveAt(old);
            _children.Insert(index, child);
            OnChildrenChanged();
        }

        // Called when children are added, removed, reordered or resized.
        internal virtual void OnChildrenChanged() { }

        public override void Dispose()
        {
            if (isDisposed) return;
            foreach (GObject c in _children.ToArray())
            {
                c.parent = null;
                c.Dispose();
            }
            _children.Clear();
            base.Dispose();
        }
    }
}
