// Stand-in for FairyGUI: GLoader shows an image given by url. A "ui://package/item" url takes a
// component of a loaded package; any other url goes to the overridable LoadExternal (by default
// Resources.Load of a Texture), which reports back through onExternalLoadSuccess/Failed.
using UnityEngine;

namespace FairyGUI
{
    public class GLoader : GObject
    {
        string _url;

        public bool autoSize;
        public NTexture texture { get; set; }
        public GComponent component { get; private set; }

        public string url
        {
            get => _url;
            set
            {
                if (_url == value) return;
                ClearContent();
                _url = value;
                if (string.IsNullOrEmpty(_url)) return;
                if (_url.StartsWith("ui://")) component = UIPackage.CreateObjectFromURL(_url) as GComponent;
                else LoadExternal();
            }
        }

        protected virtual void LoadExternal()
        {
            Texture tex = Resources.Load<Texture>(_url);
            if (tex != null) onExternalLoadSuccess(new NTexture(tex));
            else onExternalLoadFailed();
        }

        protected virtual void FreeExternal(NTexture texture) { }

        protected void onExternalLoadSuccess(NTexture texture)
        {
            this.texture = texture;
            if (autoSize && texture != null) SetSize(texture.width, texture.height);
        }

        protected void onExternalLoadFailed()
        {
            texture = null;
            Debug.LogWarning("FairyGUI: load external failed - " + _url);
        }

        void ClearContent()
        {
            if (texture != null) FreeExternal(texture);
            texture = null;
            component?.Dispose();
            component = null;
        }

        public override void Dispose()
        {
            ClearContent();
            base.Dispose();
        }
    }
}
