// Stand-in for UnityEngine (Unity engine): immediate-mode GUI. Nothing is drawn; each control is recorded in
// `drawn` (the controls of the latest frame that drew any). A click the host makes while frame N is current
// (Click(point) in GUI coordinates, top-left origin, or ClickButton(text)) is seen by the first Button of
// frame N + 1 that matches it, which then returns true.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
        }
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIContent
    {
        public string text;
        public Texture image;

        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind;
        internal readonly float value;
        internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
    }

    public static class GUI
    {
        public class Drawn
        {
            public string kind;   // "Label", "Button", "Box"
            public Rect rect;     // Rect.zero for GUILayout controls
            public string text;
            public GUIStyle style;
        }

        static int s_Frame = -1;
        static readonly List<Drawn> s_Drawn = new List<Drawn>();
        static Vector2? s_ClickPoint;
        static string s_ClickText;
        static int s_ClickFrame = int.MinValue;

        static GUI()
        {
            Host.onReset += () => { s_Drawn.Clear(); s_Frame = -1; s_ClickPoint = null; s_ClickText = null; s_ClickFrame = int.MinValue; };
        }

        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;

        // stand-in only
        public static IReadOnlyList<Drawn> drawn => s_Drawn;
        public static void Click(Vector2 guiPoint) { s_ClickPoint = guiPoint; s_ClickText = null; s_ClickFrame = Time.frameCount; }
        public static void ClickButton(string text) { s_ClickText = text; s_ClickPoint = null; s_ClickFrame = Time.frameCount; }

        internal static void Record(string kind, Rect rect, string text, GUIStyle style)
        {
            if (s_Frame != Time.frameCount) { s_Drawn.Clear(); s_Frame = Time.frameCount; }
            s_Drawn.Add(new Drawn { kind = kind, rect = rect, text = text, style = style });
        }

        internal static bool Clicked(Rect rect, string text, bool hasRect)
        {
            if (s_ClickFrame + 1 != Time.frameCount || !enabled) return false;
            bool hit = s_ClickText != null ? s_ClickText == text
                : s_ClickPoint.HasValue && hasRect && rect.Contains(s_ClickPoint.Value);
            if (hit) { s_ClickPoint = null; s_ClickText = null; s_ClickFrame = int.MinValue; }
            return hit;
        }

        public static void Label(Rect position, string text) => Record("Label", position, text, null);
        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, style);
        public static void Label(Rect position, GUIContent content) => Record("Label", position, content?.text, null);
        public static void Label(Rect position, GUIContent content, GUIStyle style) => Record("Label", position, content?.text, style);
        public static void Box(Rect position, string text) => Record("Box", position, text, null);
        public static void Box(Rect position, string text, GUIStyle style) => Record("Box", position, text, style);

        public static bool Button(Rect position, string text) => Button(position, text, null);
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Record("Button", position, text, style);
            return Clicked(position, text, true);
        }
        public static bool Button(Rect position, GUIContent content) => Button(position, content?.text, null);
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float w) => new GUILayoutOption("Width", w);
        public static GUILayoutOption Height(float h) => new GUILayoutOption("Height", h);

        public static void Label(string text, params GUILayoutOption[] options) => GUI.Record("Label", Rect.zero, text, null);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.Record("Label", Rect.zero, text, style);

        public static bool Button(string text, params GUILayoutOption[] options) => Button(text, null, options);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Record("Button", Rect.zero, text, style);
            return GUI.Clicked(Rect.zero, text, false);
        }
    }
}
