// Stand-in for UnityEngine (Unity engine), stand-in only: finds an asset file in a folder and turns it
// into an engine object by its extension (.lua/.txt/.json/.bytes text, .prefab, .spriteatlas, .audio).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.U2D;

namespace UnityEngine
{
    internal static class AssetFile
    {
        /// <summary>The type an extension loads as, null when unknown.</summary>
        internal static Type TypeOf(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".lua": case ".txt": case ".json": case ".bytes": return typeof(TextAsset);
                case ".prefab": return typeof(GameObject);
                case ".spriteatlas": return typeof(SpriteAtlas);
                case ".audio": return typeof(AudioClip);
                default: return null;
            }
        }

        /// <summary>Files whose whole name equals the asset name (case-insensitive) first, then those whose
        /// name without its last extension equals it; only those loading as a type assignable to want.</summary>
        internal static string Find(string folder, string assetName, Type want)
        {
            if (!Directory.Exists(folder)) return null;
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (bool whole in new[] { true, false })
                foreach (string f in files)
                {
                    string n = whole ? Path.GetFileName(f) : Path.GetFileNameWithoutExtension(f);
                    if (!string.Equals(n, assetName, StringComparison.OrdinalIgnoreCase)) continue;
                    Type t = TypeOf(f);
                    if (t is not null && want.IsAssignableFrom(t)) return f;
                }
            return null;
        }

        /// <summary>The cached asset of that file (the same object on every call), loaded again once destroyed.</summary>
        internal static Object Cached(Dictionary<string, Object> cache, string path)
        {
            if (!cache.TryGetValue(path, out Object asset) || !Object.Alive(asset))
                cache[path] = asset = Load(path);
            return asset;
        }

        /// <summary>Destroys every cached asset and empties the cache.</summary>
        internal static void DestroyAll(Dictionary<string, Object> cache)
        {
            foreach (Object o in cache.Values) o.destroyed = true;
            cache.Clear();
        }

        static Object Load(string path)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            Type t = TypeOf(path);
            if (t == typeof(TextAsset)) return new TextAsset(File.ReadAllBytes(path), name);
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
            JsonElement root = doc.RootElement;
            if (t == typeof(GameObject)) return PrefabReader.Read(root, name);
            if (t == typeof(AudioClip)) return new AudioClip { name = name, length = root.GetProperty("length").GetSingle() };
            var atlas = new SpriteAtlas { name = name };
            var tex = new Texture { name = name, height = root.GetProperty("height").GetInt32() };
            foreach (JsonElement e in root.GetProperty("sprites").EnumerateArray())
            {
                var r = new List<float>();
                foreach (JsonElement x in e.GetProperty("rect").EnumerateArray()) r.Add(x.GetSingle());
                atlas.sprites.Add(new Sprite { name = e.GetProperty("name").GetString(), texture = tex, textureRect = new Rect(r[0], r[1], r[2], r[3]) });
            }
            return atlas;
        }
    }
}
