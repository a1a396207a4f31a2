// Stand-in for FairyGUI: GObject, the base of every UI object: name, position/size/scale relative to
// its parent, visibility, onClick, type casts and coordinate conversion through the parent chain.
// Stand-in only: FireClick() is how the host (the tests) clicks an object.
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        public string name = "";
        public object data;
        public float z;

        float _x, _y, _width, _height, _scaleX = 1f, _scaleY = 1f;
        EventListener _onClick;

        public GComponent parent { get; internal set; }
        public bool isDisposed { get; private set; }

        public float x { get => _x; set => SetXY(value, _y); }
        public float y { get => _y; set => SetXY(_x, value); }
        public Vector3 position { get => new Vector3(_x, _y, z); set { SetXY(value.x, value.y); z = value.z; } }
        public void SetXY(float xv, float yv) { _x = xv; _y = yv; }

        public float width { get => _width; set => SetSize(value, _height); }
        public float height { get => _height; set => SetSize(_width, value); }

        public void SetSize(float wv, float hv)
        {
            _width = wv;
            _height = hv;
            parent?.OnChildrenChanged();
        }

        public float scaleX { get => _scaleX; set => SetScale(value, _scaleY); }
        public float scaleY { get => _scaleY; set => SetScale(_scaleX, value); }
        public void SetScale(float sx, float sy) { _scaleX = sx; _scaleY = sy; parent?.OnChildrenChanged(); }

        public bool visible { get; set; } = true;

        public virtual string text { get => null; set { } }

        public EventListener onClick => _onClick ?? (_onClick = new EventListener());

        public GButton asButton => this as GButton;
        public GTextField asTextField => this as GTextField;
        public GProgressBar asProgress => this as GProgressBar;

        /// <summary>
        /// Stand-in only: a user click on this object. Refused (false) when it or a parent is hidden
        /// or disposed, or its panel's object is inactive; otherwise its onClick runs.
        /// </summary>
        public bool FireClick()
        {
            GObject top = this;
            for (GObject o = this; o != null; o = o.parent)
            {
                if (o.isDisposed || !o.visible) return false;
                top = o;
            }
            if (top is GComponent c && c.panel != null && !(c.panel && c.panel.gameObject.activeInHierarchy && c.panel.enabled)) return false;
            _onClick?.Dispatch();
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
            return new Vector2((pt.x - _x) / _scaleX, (pt.y - _y) / _scaleY);
        }

        public Vector2 LocalToRoot(Vector2 pt, GRoot r) => r.GlobalToLocal(LocalToGlobal(pt));

        public Vector2 RootToLocal(Vector2 pt, GRoot r) => GlobalToLocal(r.LocalToGlobal(pt));

        public virtual void Dispose()
        {
            isDisposed = true;
            parent?.RemoveChild(this);
        }
    }
}
