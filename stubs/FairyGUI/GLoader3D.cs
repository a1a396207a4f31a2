// Stand-in for FairyGUI: GLoader3D shows a 3D object (a GameObject held by its GoWrapper _content).
// A url that is not "ui://" goes to the overridable LoadExternal (the game's LoaderFromAB3D).
using UnityEngine;

namespace FairyGUI
{
    public class GLoader3D : GObject
    {
        string _url;
        protected GoWrapper _content = new GoWrapper();

        public string url
        {
            get => _url;
            set
            {
                _url = value;
                if (!_url.StartsWith("ui://")) LoadExternal();
            }
        }

        public GameObject wrapTarget => _content.wrapTarget;

        protected virtual void LoadExternal() { }
    }
}
