// Stand-in for FairyGUI: UIPanel, the component that shows a package's component as its ui. The
// ui is made by CreateUI or on first read of ui. When the package is not loaded yet it is added from
// "FairyGUI/<packageName>" (the folder the game's views use).
using UnityEngine;

namespace FairyGUI
{
    public enum FitScreen { None, FitSize }

    public class UIPanel : MonoBehaviour
    {
        public string packageName;
        public string componentName;
        public FitScreen fitScreen;

        GComponent _ui;

        public GComponent ui
        {
            get
            {
                if (_ui == null) CreateUI();
                return _ui;
            }
        }

        public void CreateUI()
        {
            if (UIPackage.GetByName(packageName) == null) UIPackage.AddPackage("FairyGUI/" + packageName);
            _ui = UIPackage.CreateObject(packageName, componentName) as GComponent;
            _ui.panel = this;
            if (fitScreen == FitScreen.FitSize) { _ui.SetXY(0, 0); _ui.SetSize(GRoot.inst.width, GRoot.inst.height); }
        }

        void OnDestroy() => _ui?.Dispose();
    }
}
