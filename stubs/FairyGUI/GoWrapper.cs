// Stand-in for FairyGUI: DisplayObject (what a GGraph can hold) and GoWrapper, the display object
// that shows a GameObject inside the UI.
using UnityEngine;

namespace FairyGUI
{
    public class DisplayObject
    {
    }

    public class GoWrapper : DisplayObject
    {
        public GameObject wrapTarget { get; private set; }

        public GoWrapper() { }
        public GoWrapper(GameObject go) { SetWrapTarget(go, false); }

        public void SetWrapTarget(GameObject target, bool cloneMaterial) { wrapTarget = target; }
    }
}
