// Stand-in for FairyGUI: GList. Items are its children, laid out one under another (SingleColumn,
// lineGap) or side by side (SingleRow, columnGap); numItems creates items from defaultItem and
// hands each to itemRenderer. scrollPane.posX is clamped to the scrollable range.
using UnityEngine;

namespace FairyGUI
{
    public enum ListLayoutType { SingleColumn, SingleRow, FlowHorizontal, FlowVertical, Pagination }

    public delegate void ListItemRenderer(int index, GObject item);

    public class GList : GComponent
    {
        ListLayoutType _layout;
        int _lineGap, _columnGap;

        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public ScrollPane scrollPane { get; }

        public GList() { scrollPane = new ScrollPane(this); }

        public ListLayoutType layout { get => _layout; set { _layout = value; Layout(); } }
        public int lineGap { get => _lineGap; set { _lineGap = value; Layout(); } }
        public int columnGap { get => _columnGap; set { _columnGap = value; Layout(); } }

        public int numItems
        {
            get => numChildren;
            set
            {
                while (numChildren > value && numChildren > 0) RemoveChildAt(numChildren - 1, true);
                while (numChildren < value) AddChild(CreateItem(null));
                if (itemRenderer != null)
                    for (int i = 0; i < numChildren; i++) itemRenderer(i, GetChildAt(i));
            }
        }

        // An item from the given url (or defaultItem) of a loaded package; a bare button otherwise.
        internal GObject CreateItem(string url) => UIPackage.CreateObjectFromURL(url ?? defaultItem) ?? new GButton();

        internal override void OnChildrenChanged() => Layout();

        void Layout()
        {
            float pos = 0f;
            foreach (GObject c in _children)
            {
                if (_layout == ListLayoutType.SingleColumn) { c.SetXY(c.x, pos); pos += c.height * c.scaleY + _lineGap; }
                else if (_layout == ListLayoutType.SingleRow) { c.SetXY(pos, c.y); pos += c.width * c.scaleX + _columnGap; }
            }
        }
    }

    public class ScrollPane
    {
        readonly GComponent owner;
        float _posX;

        public ScrollPane(GComponent owner) { this.owner = owner; }

        public float contentWidth { get { float m = 0f; foreach (GObject c in owner._children) m = Mathf.Max(m, c.x + c.width * c.scaleX); return m; } }
        public float viewWidth => owner.width;

        // Kept inside the range even when the content shrinks after it was set.
        public float posX { get => _posX = Clamp(_posX); set => _posX = Clamp(value); }
        float Clamp(float x) => Mathf.Clamp(x, 0f, Mathf.Max(0f, contentWidth - viewWidth));
    }
}
