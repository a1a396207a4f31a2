// Stand-in for UnityEngine (Unity engine): an asset bundle is a folder "<name>.ab/" with a file per asset
// (see AssetFile for names and kinds). A bundle can be loaded once until it is unloaded.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly Dictionary<string, AssetBundle> loaded = new Dictionary<string, AssetBundle>(StringComparer.OrdinalIgnoreCase);
        readonly string folder;
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        AssetBundle(string folder)
        {
            this.folder = folder;
            name = Path.GetFileName(folder);
        }

        /// <summary>The bundle in that folder, null when missing or when one of that name is already loaded.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            string folder = (path ?? "").TrimEnd('/', '\\');
            if (!Directory.Exists(folder))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string key = Path.GetFileName(folder);
            if (loaded.ContainsKey(key))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            var ab = new AssetBundle(folder);
            loaded[key] = ab;
            return ab;
        }

        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (AssetBundle ab in new List<AssetBundle>(loaded.Values)) ab.Unload(unloadAllObjects);
        }

        string Locate(string name, Type type)
        {
            if (destroyed || string.IsNullOrEmpty(name)) return null;
            return AssetFile.Find(folder, name, type) ?? (name.Contains('/') ? AssetFile.Find(folder, Path.GetFileName(name), type) : null);
        }

        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        /// <summary>The named asset (the same object on every call), null when absent.</summary>
        public Object LoadAsset(string name, Type type)
        {
            string path = Locate(name, type);
            return path is null ? null : AssetFile.Cached(assets, path);
        }

        /// <summary>Frees the bundle so it can be loaded again; true also destroys the assets loaded from it.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (destroyed) return;
            if (loaded.TryGetValue(name, out AssetBundle ab) && ReferenceEquals(ab, this)) loaded.Remove(name);
            if (unloadAllLoadedObjects) AssetFile.DestroyAll(assets);
            else assets.Clear();
            destroyed = true;
        }
    }
}
