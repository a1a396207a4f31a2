// Stand-in for FairyGUI: UIPanel, the component that shows a package's component as its ui. The
// ui is made by CreateUI, on first read of ui, or at Start. When the package is not loaded yet it is
// added from packagePath, or else from "FairyGUI/<packageName>" (the folder the game's views use).
using UnityEngine;

namespace FairyGUI
{
    public enum FitScreen { None, FitSize, FitWidthAndSetMiddle, FitHeightAndSetCenter }

    public class UIPanel : MonoBehaviour
    {
        public string packageName;
        public string componentName;
        public string packagePath;
        public FitScreen fitScreen;

        GComponent _ui;
        bool _created;

        public GComponent ui
        {
            get
            {
                if (!_created) CreateUI_PlayMode();
                return _ui;
            }
        }

        void Start()
        {
            if (!_created) CreateUI_PlayMode();
        }

        public void CreateUI()
        {
            if (_ui != null)
            {
                _ui.Dispose();
                _ui = null;
            }
            CreateUI_PlayMode();
        }

        void CreateUI_PlayMode()
        {
            _created = true;
            if (string.IsNullOrEmpty(packageName) || string.IsNullOrEmpty(componentName)) return;
            if (UIPackage.GetByName(packageName) == null)
                UIPackage.AddPackage(string.IsNullOrEmpty(packagePath) ? "FairyGUI/" + packageName : packagePath);
            _ui = UIPackage.CreateObject(packageName, componentName) as GComponent;
            if (_ui == null) return;
            _ui.panel = this;
            GRoot root = GRoot.inst;
            if (fitScreen == FitScreen.FitSize) { _ui.SetXY(0, 0); _ui.SetSize(root.width, root.height); }
            else if (fitScreen == FitScreen.FitWidthAndSetMiddle) { _ui.SetSize(root.width, _ui.height); _ui.SetXY(0, (root.height - _ui.height) / 2); }
            else if (fitScreen == FitScreen.FitHeightAndSetCenter) { _ui.SetSize(_ui.width, root.height); _ui.SetXY((root.width - _ui.width) / 2, 0); }
        }

        void OnDestroy()
        {
            _ui?.Dispose();
            _ui = null;
        }
    }
}
