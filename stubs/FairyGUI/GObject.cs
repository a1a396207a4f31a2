// Stand-in for FairyGUI: GObject, the base of every UI object: name, position/size/scale relative to
// its parent, visibility, onClick, type casts and coordinate conversion through the parent chain.
// Stand-in only: FireClick() is how the host (tests, example) clicks an object.
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        public string name = "";
        public object data;
        public bool touchable = true;
        public float z;

        float _x, _y, _width, _height, _scaleX = 1f, _scaleY = 1f;
        bool _visible = true;
        EventListener _onClick;

        public GComponent parent { get; internal set; }
        public bool isDisposed { get; private set; }

        public float x { get => _x; set => SetXY(value, _y); }
        public float y { get => _y; set => SetXY(_x, value); }
        public Vector3 position { get => new Vector3(_x, _y, z); set { SetXY(value.x, value.y); z = value.z; } }
        public void SetXY(float xv, float yv) { _x = xv; _y = yv; }

        public float width { get => _width; set => SetSize(value, _height); }
        public float height { get => _height; set => SetSize(_width, value); }
        public Vector2 size { get => new Vector2(_width, _height); set => SetSize(value.x, value.y); }

        public void SetSize(float wv, float hv)
        {
            if (wv < 0f) wv = 0f;
            if (hv < 0f) hv = 0f;
            if (wv == _width && hv == _height) return;
            _width = wv;
            _height = hv;
            parent?.OnChildrenChanged();
        }

        public float scaleX { get => _scaleX; set => SetScale(value, _scaleY); }
        public float scaleY { get => _scaleY; set => SetScale(_scaleX, value); }
        public void SetScale(float sx, float sy) { _scaleX = sx; _scaleY = sy; parent?.OnChildrenChanged(); }

        public bool visible { get => _visible; set => _visible = value; }

        public virtual string text { get => null; set { } }

        public EventListener onClick => _onClick ?? (_onClick = new EventListener(this, "onClick"));

        public GButton asButton => this as GButton;
        public GTextField asTextField => this as GTextField;
        public GProgressBar asProgress => this as GProgressBar;
        public GList asList => this as GList;
        public GLoader asLoader => this as GLoader;
        public GLoader3D asLoader3D => this as GLoader3D;

        /// <summary>
        /// Stand-in only: a user click on this object. Refused (false) when it or a parent is hidden,
        /// not touchable or disposed, or its panel's object is inactive. onClick runs here, then on
        /// each parent in turn.
        /// </summary>
        public bool FireClick(bool isDoubleClick = false)
        {
            GObject top = this;
            for (GObject o = this; o != null; o = o.parent)
            {
                if (o.isDisposed || !o.visible || !o.touchable) return false;
                top = o;
            }
            if (top is GComponent c && c.panel != null && !(c.panel && c.panel.gameObject.activeInHierarchy && c.panel.enabled)) return false;
            var ctx = new EventContext { initiator = this, type = "onClick", inputEvent = new InputEvent { isDoubleClick = isDoubleClick } };
            for (GObject o = this; o != null; o = o.parent)
            {
                ctx.sender = o;
                o._onClick?.Dispatch(ctx);
            }
            return true;
        }

        public Vector2 LocalToGlobal(Vector2 pt)
        {
            for (GObject o = this; o != null; o = o.parent)
                pt = new Vector2(pt.x * o._scaleX + o._x, pt.y * o._scaleY + o._y);
            return pt;
        }

        public Vector2 GlobalToLocal(Vector2 pt)
        {
            if (parent != null) pt = parent.GlobalToLocal(pt);
            return new Vector2(_scaleX == 0f ? 0f : (pt.x - _x) / _scaleX, _scaleY == 0f ? 0f : (pt.y - _y) / _scaleY);
        }

        public Vector2 LocalToRoot(Vector2 pt, GRoot r) => (r ?? GRoot.inst).GlobalToLocal(LocalToGlobal(pt));

        public Vector2 RootToLocal(Vector2 pt, GRoot r) => GlobalToLocal((r ?? GRoot.inst).LocalToGlobal(pt));

        public virtual void Dispose()
        {
            if (isDisposed) return;
            isDisposed = true;
            parent?.RemoveChild(this);
            _onClick?.Clear();
        }
    }
}
