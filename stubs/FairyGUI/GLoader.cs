// Stand-in for FairyGUI: GLoader shows an image given by url. A url that is not "ui://package/item"
// goes to the overridable LoadExternal (the game's LoaderFromAB), which reports back through
// onExternalLoadSuccess/Failed.
using UnityEngine;

namespace FairyGUI
{
    public class GLoader : GObject
    {
        string _url;

        public NTexture texture { get; private set; }

        public string url
        {
            get => _url;
            set
            {
                _url = value;
                if (!_url.StartsWith("ui://")) LoadExternal();
            }
        }

        protected virtual void LoadExternal() { }

        protected void onExternalLoadSuccess(NTexture texture) => this.texture = texture;

        protected void onExternalLoadFailed() => Debug.LogWarning("FairyGUI: load external failed - " + _url);
    }
}
