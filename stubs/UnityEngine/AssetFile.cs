// Stand-in for UnityEngine (Unity engine), stand-in only: finds an asset file in a folder and turns it
// into an engine object by its extension (.lua/.txt/.json/.bytes text, .prefab, .spriteatlas, .sprite, .audio).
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
                case ".sprite": return typeof(Sprite);
                case ".audio": return typeof(AudioClip);
                default: return null;
            }
        }

        /// <summary>Files whose whole name equals the asset name (case-insensitive) first, then those whose
        /// name without its last extension equals it; only those loading as a type assignable to want.</summary>
        internal static string Find(string folder, string assetName, Type want)
        {
            if (!Directory.Exists(folder) || string.IsNullOrEmpty(assetName)) return null;
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (bool whole in new[] { true, false })
                foreach (string f in files)
                {
                    string n = whole ? Path.GetFileName(f) : Path.GetFileNameWithoutExtension(f);
                    if (!string.Equals(n, assetName, StringComparison.OrdinalIgnoreCase)) continue;
                    Type t = TypeOf(f);
                    if (t is not null && (want is null || want.IsAssignableFrom(t))) return f;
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
            foreach (Object o in cache.Values)
                if (o is not null) o.destroyed = true;
            cache.Clear();
        }

        static Object Load(string path)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            Type t = TypeOf(path);
            try
            {
                if (t == typeof(TextAsset)) return new TextAsset(File.ReadAllBytes(path), name);
                using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
                JsonElement root = doc.RootElement;
                if (t == typeof(GameObject)) return PrefabReader.Read(root, name);
                if (t == typeof(AudioClip))
                    return new AudioClip { name = name, length = Num(root, "length", 0f) };
                if (t == typeof(Sprite))
                {
                    Rect r = RectOf(root);
                    var tex = new Texture2D((int)Num(root, "width", r.width), (int)Num(root, "height", r.height)) { name = name };
                    Sprite s = Sprite.Create(tex, r);
                    s.name = name;
                    return s;
                }
                if (t == typeof(SpriteAtlas))
                {
                    var atlas = new SpriteAtlas { name = name };
                    var tex = new Texture2D((int)Num(root, "width", 0f), (int)Num(root, "height", 0f)) { name = name };
                    if (root.TryGetProperty("sprites", out JsonElement list))
                        foreach (JsonElement e in list.EnumerateArray())
                        {
                            Sprite s = Sprite.Create(tex, RectOf(e));
                            s.name = e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "";
                            atlas.sprites.Add(s);
                        }
                    return atlas;
                }
            }
            catch (Exception e) when (e is JsonException || e is IOException || e is InvalidOperationException)
            {
                Debug.LogError("Failed to read asset " + path + ": " + e.Message);
            }
            return null;
        }

        static float Num(JsonElement e, string key, float fallback) =>
            e.TryGetProperty(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : fallback;

        static Rect RectOf(JsonElement e)
        {
            if (!e.TryGetProperty("rect", out JsonElement r)) return new Rect();
            var a = new List<float>();
            foreach (JsonElement x in r.EnumerateArray()) a.Add(x.GetSingle());
            while (a.Count < 4) a.Add(0f);
            return new Rect(a[0], a[1], a[2], a[3]);
        }
    }
}
