// Stand-in for FairyGUI: GTreeNode, a node of a GTree (a folder when made with hasChild).
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public class GTreeNode
    {

        readonly List<GTreeNode> _children;
        bool _expanded;

        public GTreeNode parent { get; private set; }
        public GTree tree { get; private set; }
        public GComponent cell { get; internal set; }
        public int level { get; private set; }
        public string resURL { get; }

        public GTreeNode(bool hasChild, string resURL = null)
        {
            if (hasChild) _children = new List<GTreeNode>();
            this.resURL = resURL;
        }

        public bool isFolder => _children != null;
        public int numChildren => _children == null ? 0 : _children.Count;

        public bool expanded
        {
            get => _expanded;
            set
            {
                if (_children == null || _expanded == value) return;
                _expanded = value;
                tree?.NodeExpandChanged(this, value);
            }
        }

        internal void SetExpandedQuiet(bool value) => _expanded = value;

        public GTreeNode AddChild(GTreeNode child) => AddChildAt(child, numChildren);

        public GTreeNode AddChildAt(GTreeNode child, int index)
        {
            if (_children == null) throw new InvalidOperationException("FairyGUI: the node is not a folder");
            if (child == null || child == this) throw new ArgumentException("FairyGUI: invalid node");
            if (index < 0 || index > _children.Count) throw new ArgumentOutOfRangeException(nameof(index), "Invalid child index");
            if (child.parent == this) _children.Remove(child);
            else child.parent?.RemoveChild(child);
            if (index > _children.Count) index = _children.Count;
            _children.Insert(index, child);
            child.parent = this;
            child.SetTree(tree);
            tree?.Refresh();
            return child;
        }

        public GTreeNode RemoveChild(GTreeNode child)
        {
            int i = _children == null ? -1 : _children.IndexOf(child);
            return i < 0 ? child : RemoveChildAt(i);
        }

        public GTreeNode RemoveChildAt(int index)
        {
            GTreeNode child = GetChildAt(index);
            _children.RemoveAt(index);
            tree?.Refresh();
            child.parent = null;
            child.SetTree(null);
            return child;
        }

        public GTreeNode GetChildAt(int index)
        {
            if (index < 0 || index >= numChildren) throw new ArgumentOutOfRangeException(nameof(index), "Invalid child index");
            return _children[index];
        }

        internal void SetTree(GTree t)
        {
            tree = t;
            level = parent == null ? 0 : parent.level + 1;
            if (_children != null)
                foreach (GTreeNode c in _children) c.SetTree(t);
        }
    }
}
