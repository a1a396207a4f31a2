// Stand-in for UnityEngine (Unity engine): LayerMask with Unity's built-in layers plus the project's
// layers from Application.streamingAssetsPath/Layers.json (either an array indexed by layer, or {"name": layer}).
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
            if (loadedFrom != null && loadedFrom == (dir ?? "")) return names;
            loadedFrom = dir ?? "";
            for (int i = 0; i < 32; i++) names[i] = null;
            names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
            string path = string.IsNullOrEmpty(dir) ? null : Path.Combine(dir, "Layers.json");
            if (path != null && File.Exists(path))
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    JsonElement root = doc.RootElement;
                    if (root.ValueKind == JsonValueKind.Array)
                    {
                        int i = 0;
                        foreach (JsonElement e in root.EnumerateArray())
                        {
                            if (i < 32 && e.ValueKind == JsonValueKind.String && e.GetString().Length > 0) names[i] = e.GetString();
                            i++;
                        }
                    }
                    else if (root.ValueKind == JsonValueKind.Object)
                    {
                        foreach (JsonProperty p in root.EnumerateObject())
                            if (p.Value.TryGetInt32(out int l) && l >= 0 && l < 32) names[l] = p.Name;
                    }
                }
            }
            return names;
        }

        public static int NameToLayer(string layerName)
        {
            string[] n = Names();
            for (int i = 0; i < 32; i++) if (n[i] != null && n[i] == layerName) return i;
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            if (layerNames == null) return 0;
            foreach (string s in layerNames)
            {
                int l = NameToLayer(s);
                if (l != -1) mask |= 1 << l;
            }
            return mask;
        }
    }
}
