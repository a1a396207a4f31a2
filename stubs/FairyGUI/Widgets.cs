// Stand-in for FairyGUI: the simple widgets a view can hold: GTextField (text), GButton (title as its
// text; selected), GProgressBar (value, max) and GGraph (a holder of a native display object).
namespace FairyGUI
{
    public class GTextField : GObject
    {
        public override string text { get; set; } = "";
    }

    public class GButton : GComponent
    {
        public bool selected;

        public override string text { get; set; } = "";
    }

    public class GProgressBar : GComponent
    {
        public double max = 100;
        public double value;
    }

    public class GGraph : GObject
    {
        public DisplayObject nativeObject { get; private set; }

        // Shows the given display object (e.g. a GoWrapper) in the graph's place.
        public void SetNativeObject(DisplayObject obj) => nativeObject = obj;
    }
}
