// Stand-in for FairyGUI: UIPackage. A package is a plain text view file,
// Application.streamingAssetsPath + "/" + <path given to AddPackage> + ".txt", named after the file:
//   component <name> <width> <height>
//     <type> <childName> [x y [w h]] [key=value ...]
// type: text, button, progress, list, loader, loader3d. Keys: text, value, max, visible, url,
// item (a component of the package) and items (how many of it a list holds), layout
// (SingleColumn/SingleRow), columnGap.
// Blank lines and lines starting with '#' are skipped; indentation is free.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace FairyGUI
{
    public class UIPackage
    {
        class Child { public string type, name; public float[] rect; public List<KeyValuePair<string, string>> props; }
        class Def { public string name; public float width, height; public readonly List<Child> children = new List<Child>(); }

        static readonly Dictionary<string, UIPackage> packages = new Dictionary<string, UIPackage>();
        readonly Dictionary<string, Def> defs = new Dictionary<string, Def>();

        public string name { get; private set; }
        public string assetPath { get; private set; }

        static UIPackage() { Host.onReset += RemoveAllPackages; }

        // Adding a path already added gives the package it made.
        public static UIPackage AddPackage(string assetPath)
        {
            foreach (UIPackage p in packages.Values)
                if (p.assetPath == assetPath) return p;
            var pkg = new UIPackage { name = Path.GetFileName(assetPath), assetPath = assetPath };
            pkg.Parse(File.ReadAllLines(Application.streamingAssetsPath + "/" + assetPath + ".txt"));
            packages[pkg.name] = pkg;
            return pkg;
        }

        public static UIPackage GetByName(string name) => packages.TryGetValue(name, out UIPackage p) ? p : null;

        static void RemoveAllPackages() => packages.Clear();

        /// <summary>
        /// An unloaded package name makes this throw a NullReferenceException, while FairyGUI's
        /// static CreateObject returns null.
        /// </summary>
        public static GObject CreateObject(string pkgName, string resName) => GetByName(pkgName).CreateObject(resName);

        public GObject CreateObject(string resName)
        {
            // A name the package lacks throws KeyNotFoundException here, while FairyGUI logs a
            // "resource not found" error and returns null.
            Def def = defs[resName];
            var com = new GComponent { name = def.name };
            com.SetSize(def.width, def.height);
            foreach (Child c in def.children)
            {
                GObject o = UIObjectFactory.NewObject(c.type);
                o.name = c.name;
                if (c.rect.Length >= 2) o.SetXY(c.rect[0], c.rect[1]);
                if (c.rect.Length >= 4) o.SetSize(c.rect[2], c.rect[3]);
                com.AddChild(o);
                string item = null;
                foreach (KeyValuePair<string, string> p in c.props)
                {
                    if (p.Key == "item") item = p.Value;
                    else if (p.Key == "items") for (int n = (int)Num(p.Value); n > 0; n--) ((GList)o).AddChild(CreateObject(item));
                    else Apply(o, p.Key, p.Value);
                }
            }
            return com;
        }

        static void Apply(GObject o, string key, string v)
        {
            switch (key)
            {
                case "text": o.text = v; return;
                case "visible": o.visible = v == "true"; return;
                case "value": ((GProgressBar)o).value = Num(v); return;
                case "max": ((GProgressBar)o).max = Num(v); return;
                case "layout": ((GList)o).layout = Enum.Parse<ListLayoutType>(v); return;
                case "columnGap": ((GList)o).columnGap = (int)Num(v); return;
                case "url":
                    if (o is GLoader l) l.url = v;
                    else ((GLoader3D)o).url = v;
                    return;
            }
        }

        void Parse(string[] lines)
        {
            Def cur = null;
            foreach (string line in lines)
            {
                string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (t.Length == 0 || t[0].StartsWith("#")) continue;
                if (t[0] == "component")
                {
                    cur = new Def { name = t[1], width = Num(t[2]), height = Num(t[3]) };
                    defs[cur.name] = cur;
                    continue;
                }
                var c = new Child { type = t[0], name = t[1], props = new List<KeyValuePair<string, string>>() };
                var rect = new List<float>();
                int k = 2;
                while (k < t.Length && rect.Count < 4 && float.TryParse(t[k], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) { rect.Add(f); k++; }
                c.rect = rect.ToArray();
                for (; k < t.Length; k++)
                {
                    int eq = t[k].IndexOf('=');
                    c.props.Add(new KeyValuePair<string, string>(t[k].Substring(0, eq), t[k].Substring(eq + 1)));
                }
                cur.children.Add(c);
            }
        }

        static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    }
}
