// Stand-in for FairyGUI: UIPackage. A package is a plain text view file,
// Application.streamingAssetsPath + "/" + <path given to AddPackage> + ".txt", named after the file:
//   component <name> <width> <height> [button]     (button: the component is a GButton)
//     <type> <childName> [x y [w h]] [key=value ...]
// type: text, button, progress, list, tree, loader, loader3d, graph, component=<name> (another
// component of the package). Values with spaces are quoted: title="a b". Keys: text/title, value,
// min, max, visible, touchable, url, scale, item (list/tree default item), items (list item count),
// layout (SingleColumn/SingleRow/...), lineGap, columnGap, indent, clickToExpand.
// Blank lines and lines starting with '#' are skipped; indentation is free.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace FairyGUI
{
    public class UIPackage
    {
        class Child { public string type, name; public float[] rect; public List<KeyValuePair<string, string>> props; }
        class Def { public string name; public float width, height; public bool button; public readonly List<Child> children = new List<Child>(); }

        static readonly Dictionary<string, UIPackage> packages = new Dictionary<string, UIPackage>();
        readonly Dictionary<string, Def> defs = new Dictionary<string, Def>();

        public string name { get; private set; }
        public string assetPath { get; private set; }

        static UIPackage() { Host.onReset += RemoveAllPackages; }

        public static UIPackage AddPackage(string assetPath)
        {
            foreach (UIPackage p in packages.Values)
                if (p.assetPath == assetPath) return p;
            string file = Application.streamingAssetsPath + "/" + assetPath + ".txt";
            if (!File.Exists(file)) throw new Exception("FairyGUI: Cannot load ui package in '" + assetPath + "'");
            var pkg = new UIPackage { name = Path.GetFileName(assetPath), assetPath = assetPath };
            pkg.Parse(File.ReadAllLines(file), file);
            packages[pkg.name] = pkg;
            return pkg;
        }

        public static UIPackage GetByName(string name) => name != null && packages.TryGetValue(name, out UIPackage p) ? p : null;

        public static void RemoveAllPackages() => packages.Clear();

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            if (pkg == null)
            {
                Debug.LogError("FairyGUI: package not found - " + pkgName);
                return null;
            }
            return pkg.CreateObject(resName);
        }

        // url: "ui://<package>/<component>".
        public static GObject CreateObjectFromURL(string url)
        {
            if (string.IsNullOrEmpty(url) || !url.StartsWith("ui://")) return null;
            string[] parts = url.Substring(5).Split('/');
            return parts.Length == 2 ? CreateObject(parts[0], parts[1]) : null;
        }

        public GObject CreateObject(string resName) => Build(resName, 0);

        GObject Build(string resName, int depth)
        {
            if (!defs.TryGetValue(resName ?? "", out Def def) || depth > 16)
            {
                Debug.LogWarning("FairyGUI: resource not found - " + resName + " in " + name);
                return null;
            }
            GComponent com = def.button ? new GButton() : new GComponent();
            com.name = def.name;
            com.SetSize(def.width, def.height);
            foreach (Child c in def.children)
            {
                GObject o = c.type.StartsWith("component=") ? Build(c.type.Substring(10), depth + 1) : UIObjectFactory.NewObject(c.type);
                if (o == null) continue;
                o.name = c.name;
                if (c.rect.Length >= 2) o.SetXY(c.rect[0], c.rect[1]);
                if (c.rect.Length >= 4) o.SetSize(c.rect[2], c.rect[3]);
                com.AddChild(o);
                string url = null;
                foreach (KeyValuePair<string, string> p in c.props)
                {
                    if (p.Key == "url") url = p.Value;
                    else Apply(o, p.Key, p.Value);
                }
                if (url != null)
                {
                    if (o is GLoader l) l.url = url;
                    else if (o is GLoader3D l3) l3.url = url;
                }
            }
            return com;
        }

        void Apply(GObject o, string key, string v)
        {
            float F() => float.Parse(v, CultureInfo.InvariantCulture);
            switch (key)
            {
                case "text": case "title": o.text = v; return;
                case "visible": o.visible = v == "true"; return;
                case "touchable": o.touchable = v == "true"; return;
                case "scale": o.SetScale(F(), F()); return;
            }
            if (o is GProgressBar bar)
            {
                if (key == "value") { bar.value = F(); return; }
                if (key == "max") { bar.max = F(); return; }
                if (key == "min") { bar.min = F(); return; }
            }
            if (o is GList list)
            {
                switch (key)
                {
                    case "item": list.defaultItem = "ui://" + name + "/" + v; return;
                    case "items": list.numItems = (int)F(); return;
                    case "layout": list.layout = (ListLayoutType)Enum.Parse(typeof(ListLayoutType), v); return;
                    case "lineGap": list.lineGap = (int)F(); return;
                    case "columnGap": list.columnGap = (int)F(); return;
                }
                if (o is GTree tree)
                {
                    if (key == "indent") { tree.indent = (int)F(); return; }
                    if (key == "clickToExpand") { tree.clickToExpand = (int)F(); return; }
                }
            }
            Debug.LogWarning("FairyGUI: unknown property " + key + " of " + o.name + " in package " + name);
        }

        void Parse(string[] lines, string file)
        {
            Def cur = null;
            for (int i = 0; i < lines.Length; i++)
            {
                List<string> t = Tokens(lines[i]);
                if (t.Count == 0 || t[0].StartsWith("#")) continue;
                if (t[0] == "component")
                {
                    if (t.Count < 2) throw new FormatException(file + ":" + (i + 1) + ": component needs a name");
                    cur = new Def { name = t[1] };
                    if (t.Count > 2) cur.width = Num(t[2], file, i);
                    if (t.Count > 3) cur.height = Num(t[3], file, i);
                    cur.button = t.Count > 4 && t[4] == "button";
                    defs[cur.name] = cur;
                    continue;
                }
                if (cur == null || t.Count < 2) throw new FormatException(file + ":" + (i + 1) + ": expected 'component' or '<type> <name> ...'");
                var c = new Child { type = t[0], name = t[1], props = new List<KeyValuePair<string, string>>() };
                var rect = new List<float>();
                int k = 2;
                while (k < t.Count && rect.Count < 4 && float.TryParse(t[k], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) { rect.Add(f); k++; }
                c.rect = rect.ToArray();
                for (; k < t.Count; k++)
                {
                    int eq = t[k].IndexOf('=');
                    if (eq <= 0) throw new FormatException(file + ":" + (i + 1) + ": expected key=value, got " + t[k]);
                    c.props.Add(new KeyValuePair<string, string>(t[k].Substring(0, eq), t[k].Substring(eq + 1)));
                }
                cur.children.Add(c);
            }
        }

        static float Num(string s, string file, int line)
        {
            if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
            throw new FormatException(file + ":" + (line + 1) + ": not a number: " + s);
        }

        // Splits on blanks; double quotes group (and are dropped).
        static List<string> Tokens(string line)
        {
            var list = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char ch in line)
            {
                if (ch == '"') { quoted = !quoted; any = true; }
                else if (!quoted && char.IsWhiteSpace(ch)) { if (any) list.Add(sb.ToString()); sb.Clear(); any = false; }
                else { sb.Append(ch); any = true; }
            }
            if (any) list.Add(sb.ToString());
            return list;
        }
    }
}
