// Stand-in for FairyGUI: GRoot, the top component, sized to the screen (content scale 1).
using UnityEngine;

namespace FairyGUI
{
    public class GRoot : GComponent
    {
        static GRoot _inst;

        static GRoot() { Host.onReset += Clear; }

        public static GRoot inst
        {
            get
            {
                if (_inst == null) _inst = new GRoot { name = "GRoot" };
                _inst.SetSize(Screen.width, Screen.height);
                return _inst;
            }
        }

        static void Clear()
        {
            _inst?.Dispose();
            _inst = null;
        }
    }
}
