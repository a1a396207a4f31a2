// Stand-in for UnityEngine (Unity engine): sorting layers. "Default" plus the project's layers, in order, from
// Application.streamingAssetsPath/SortingLayers.json (an array of names); a layer's value is its position
// relative to "Default" (layers listed before "Default" have negative values).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct SortingLayer
    {
        static string s_LoadedFrom;
        static List<string> s_Names = new List<string>();

        static List<string> Names()
        {
            string dir = Application.streamingAssetsPath;
            if (s_LoadedFrom != null && s_LoadedFrom == (dir ?? "")) return s_Names;
            s_LoadedFrom = dir ?? "";
            s_Names = new List<string>();
            string path = string.IsNullOrEmpty(dir) ? null : Path.Combine(dir, "SortingLayers.json");
            if (path != null && File.Exists(path))
            {
                string[] names = JsonSerializer.Deserialize<string[]>(File.ReadAllText(path));
                if (names != null) s_Names.AddRange(names);
            }
            if (!s_Names.Contains("Default")) s_Names.Insert(0, "Default");
            return s_Names;
        }

        public static int GetLayerValueFromName(string name)
        {
            List<string> n = Names();
            int i = n.IndexOf(name);
            return i < 0 ? 0 : i - n.IndexOf("Default");
        }
    }
}
