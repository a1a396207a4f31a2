// Stand-in for FairyGUI: GTreeNode, a node of a GTree (a folder when made with hasChild).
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

        public GTreeNode(bool hasChild)
        {
            if (hasChild) _children = new List<GTreeNode>();
        }

        public bool isFolder => _children != null;
        public int numChildren => _children == null ? 0 : _children.Count;

        public bool expanded
        {
            get => _expanded;
            set
            {
                // A node made without hasChild still takes the new value in this stub, while
                // FairyGUI ignores expanded on a node that is not a folder.
                if (_expanded == value) return;
                _expanded = value;
                tree?.NodeExpandChanged(this, value);
            }
        }

        internal void SetExpandedQuiet(bool value) => _expanded = value;

        public GTreeNode AddChild(GTreeNode child)
        {
            _children.Add(child);
            child.parent = this;
            child.SetTree(tree);
            tree?.Refresh();
            return child;
        }

        public GTreeNode GetChildAt(int index) => _children[index];

        internal void SetTree(GTree t)
        {
            tree = t;
            level = parent == null ? 0 : parent.level + 1;
            if (_children != null)
                foreach (GTreeNode c in _children) c.SetTree(t);
        }
    }
}
