// Stand-in for UnityEngine (Unity engine): immediate-mode GUI. Nothing is drawn; each control is recorded in
// `drawn` (the controls of the latest frame that drew any). No clicks reach it, so Button returns false.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public class Drawn
        {
            public string kind;   // "Label", "Button"
            public Rect rect;
            public string text;
        }

        static int s_Frame = -1;
        static readonly List<Drawn> s_Drawn = new List<Drawn>();

        static GUI()
        {
            Host.onReset += () => { s_Drawn.Clear(); s_Frame = -1; };
        }

        // stand-in only
        public static IReadOnlyList<Drawn> drawn => s_Drawn;

        static void Record(string kind, Rect rect, string text)
        {
            if (s_Frame != Time.frameCount) { s_Drawn.Clear(); s_Frame = Time.frameCount; }
            s_Drawn.Add(new Drawn { kind = kind, rect = rect, text = text });
        }

        public static void Label(Rect position, string text) => Record("Label", position, text);

        public static bool Button(Rect position, string text)
        {
            Record("Button", position, text);
            return false;
        }
    }
}
