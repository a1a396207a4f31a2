// Stand-in for UnityEngine (Unity engine): LayerMask with Unity's built-in layers plus the project's
// layers from Application.streamingAssetsPath/Layers.json ({"name": layer}).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct LayerMask
    {
        static string loadedFrom;
        static readonly string[] names = new string[32];

        static string[] Names()
        {
            string dir = Application.streamingAssetsPath;
            if (loadedFrom == dir) return names;
            loadedFrom = dir;
            Array.Clear(names);
            names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
            string path = Path.Combine(dir, "Layers.json");
            if (File.Exists(path))
                foreach (var p in JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(path))) names[p.Value] = p.Key;
            return names;
        }

        public static int NameToLayer(string layerName) => layerName is null ? -1 : Array.IndexOf(Names(), layerName);

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string s in layerNames)
            {
                int l = NameToLayer(s);
                if (l != -1) mask |= 1 << l;
            }
            return mask;
        }
    }
}
