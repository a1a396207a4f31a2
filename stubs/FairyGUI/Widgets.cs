// Stand-in for FairyGUI: the simple widgets a view can hold: GTextField (text), GButton (title; a
// child named "title" shows it), GProgressBar (value between min and max) and GGraph (a shape, or a
// holder of a native display object).
namespace FairyGUI
{
    public class GTextField : GObject
    {
        string _text = "";
        public override string text { get => _text; set => _text = value ?? ""; }
    }

    public class GButton : GComponent
    {
        string _title = "";
        public bool selected;

        public string title
        {
            get => _title;
            set
            {
                _title = value ?? "";
                GObject t = GetChild("title");
                if (t != null) t.text = _title;
            }
        }

        public override string text { get => title; set => title = value; }
    }

    public class GProgressBar : GComponent
    {
        public double min;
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
