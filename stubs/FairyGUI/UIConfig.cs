// Stand-in for FairyGUI: global UI settings (stored only; nothing is drawn here).
namespace FairyGUI
{
    public static class UIConfig
    {
        public static string defaultFont = "";
    }
}
