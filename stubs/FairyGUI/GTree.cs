// Stand-in for FairyGUI: GTree, a list showing a tree of GTreeNodes. Every node whose ancestors are
// all expanded gets a cell (a GButton), indented by level * indent, rendered through treeNodeRender
// when made. Expanding or collapsing a node calls treeNodeWillExpand first, then the cells are made or
// dropped and the node's own cell is rendered again. A click on a cell selects its node (one at a
// time) and, with clickToExpand 1, toggles a folder.
using System.Collections.Generic;
using FairyGUI.Utils;

namespace FairyGUI
{
    public class GTree : GList
    {
        public delegate void TreeNodeRenderDelegate(GTreeNode node, GComponent obj);
        public delegate void TreeNodeWillExpandDelegate(GTreeNode node, bool expand);

        public TreeNodeRenderDelegate treeNodeRender;
        public TreeNodeWillExpandDelegate treeNodeWillExpand;
        public int indent = 15;
        public int clickToExpand;

        readonly GTreeNode _rootNode;
        readonly List<GTreeNode> selection = new List<GTreeNode>();

        public GTreeNode rootNode => _rootNode;

        public GTree()
        {
            _rootNode = new GTreeNode(true);
            _rootNode.SetTree(this);
            _rootNode.SetExpandedQuiet(true);
        }

        // Reads the tree settings from a view's binary block: indent (int) then clickToExpand (byte).
        public void Setup_BeforeAdd(ByteBuffer buffer, int beginPos)
        {
            buffer.position = beginPos;
            indent = buffer.ReadInt();
            clickToExpand = buffer.ReadByte();
        }

        public GTreeNode GetSelectedNode()
        {
            List<GTreeNode> s = GetSelectedNodes();
            return s.Count > 0 ? s[0] : null;
        }

        public List<GTreeNode> GetSelectedNodes(List<GTreeNode> result = null)
        {
            if (result == null) result = new List<GTreeNode>();
            foreach (GObject c in _children)
                if (c.data is GTreeNode n && selection.Contains(n)) result.Add(n);
            return result;
        }

        // Opens the node's folders so it has a cell, then makes it the selection.
        public void SelectNode(GTreeNode node, bool scrollItToView = false)
        {
            for (GTreeNode p = node.parent; p != _rootNode; p = p.parent) p.expanded = true;
            foreach (GTreeNode n in selection) if (n.cell is GButton b) b.selected = false;
            selection.Clear();
            selection.Add(node);
            if (node.cell is GButton nb) nb.selected = true;
        }

        public void UnselectNode(GTreeNode node)
        {
            if (selection.Remove(node) && node.cell is GButton b) b.selected = false;
        }

        public void ExpandAll(GTreeNode folderNode = null)
        {
            if (folderNode == null) folderNode = _rootNode;
            folderNode.expanded = true;
            for (int i = 0; i < folderNode.numChildren; i++)
            {
                GTreeNode c = folderNode.GetChildAt(i);
                if (c.isFolder) ExpandAll(c);
            }
        }

        public void CollapseAll(GTreeNode folderNode = null)
        {
            if (folderNode == null) folderNode = _rootNode;
            if (folderNode != _rootNode) folderNode.expanded = false;
            for (int i = 0; i < folderNode.numChildren; i++)
            {
                GTreeNode c = folderNode.GetChildAt(i);
                if (c.isFolder) CollapseAll(c);
            }
        }

        internal void NodeExpandChanged(GTreeNode node, bool expanded)
        {
            treeNodeWillExpand?.Invoke(node, expanded);
            Refresh();
            if (node.cell != null) treeNodeRender?.Invoke(node, node.cell);
        }

        // Brings the cells in line with the visible nodes, in tree order.
        internal void Refresh()
        {
            var visible = new List<GTreeNode>();
            Collect(_rootNode, visible);
            foreach (GObject c in _children.ToArray())
            {
                var gone = (GTreeNode)c.data;
                if (visible.Contains(gone)) continue;
                UnselectNode(gone);
                gone.cell = null;
                RemoveChild(c, true);
            }
            var made = new List<GTreeNode>();
            for (int i = 0; i < visible.Count; i++)
            {
                GTreeNode n = visible[i];
                if (n.cell == null)
                {
                    n.cell = new GButton();
                    n.cell.data = n;
                    GTreeNode node = n;
                    n.cell.onClick.Add(() => CellClicked(node));
                    made.Add(n);
                }
                AddChildAt(n.cell, i);
                n.cell.x = (n.level - 1) * indent;
            }
            foreach (GTreeNode n in made) treeNodeRender?.Invoke(n, n.cell);
        }

        static void Collect(GTreeNode folder, List<GTreeNode> into)
        {
            for (int i = 0; i < folder.numChildren; i++)
            {
                GTreeNode c = folder.GetChildAt(i);
                into.Add(c);
                if (c.isFolder && c.expanded) Collect(c, into);
            }
        }

        void CellClicked(GTreeNode node)
        {
            SelectNode(node);
            if (node.isFolder && clickToExpand == 1) node.expanded = !node.expanded;
        }
    }
}
