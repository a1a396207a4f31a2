// Stand-in for FairyGUI: GList. Items are its children, laid out one under another (SingleColumn,
// lineGap) or side by side (SingleRow, columnGap). scrollPane.posX and posY are clamped to the scrollable range.
using UnityEngine;

namespace FairyGUI
{
    public enum ListLayoutType { SingleColumn, SingleRow }

    public class GList : GComponent
    {
        ListLayoutType _layout;
        int _lineGap, _columnGap;

        public ScrollPane scrollPane { get; }

        public GList() { scrollPane = new ScrollPane(this); }

        public ListLayoutType layout { get => _layout; set { _layout = value; Layout(); } }
        public int lineGap { get => _lineGap; set { _lineGap = value; Layout(); } }
        public int columnGap { get => _columnGap; set { _columnGap = value; Layout(); } }

        internal override void OnChildrenChanged() => Layout();

        void Layout()
        {
            float pos = 0f;
            foreach (GObject c in _children)
            {
                if (_layout == ListLayoutType.SingleColumn) { c.SetXY(c.x, pos); pos += c.height * c.scaleY + _lineGap; }
                else { c.SetXY(pos, c.y); pos += c.width * c.scaleX + _columnGap; }
            }
        }
    }

    public class ScrollPane
    {
        readonly GComponent owner;
        float _posX, _posY;

        public ScrollPane(GComponent owner) { this.owner = owner; }

        public float contentWidth { get { float m = 0f; foreach (GObject c in owner._children) m = Mathf.Max(m, c.x + c.width * c.scaleX); return m; } }
        public float viewWidth => owner.width;
        float contentHeight { get { float m = 0f; foreach (GObject c in owner._children) m = Mathf.Max(m, c.y + c.height * c.scaleY); return m; } }

        // Kept inside the range even when the content shrinks after it was set.
        public float posX { get => _posX = Clamp(_posX, contentWidth - viewWidth); set => _posX = Clamp(value, contentWidth - viewWidth); }
        public float posY { get => _posY = Clamp(_posY, contentHeight - owner.height); set => _posY = Clamp(value, contentHeight - owner.height); }
        static float Clamp(float x, float max) => Mathf.Clamp(x, 0f, Mathf.Max(0f, max));
    }
}
