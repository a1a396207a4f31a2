// Stand-in for FairyGUI: GLoader3D shows a 3D object (a GameObject held by its GoWrapper _content).
// A non-"ui://" url goes to the overridable LoadExternal (by default Resources.Load of a prefab,
// instantiated and wrapped).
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
                if (_url == value) return;
                _content.SetWrapTarget(null, false);
                _url = value;
                if (!string.IsNullOrEmpty(_url) && !_url.StartsWith("ui://")) LoadExternal();
            }
        }

        public GameObject wrapTarget => _content.wrapTarget;

        protected virtual void LoadExternal()
        {
            GameObject prefab = Resources.Load<GameObject>(_url);
            if (prefab != null) _content.SetWrapTarget(Object.Instantiate(prefab), false);
            else Debug.LogWarning("FairyGUI: load external failed - " + _url);
        }
    }
}
