// Stand-in for UnityEngine (Unity engine): an asset bundle is a folder "<name>.ab/" with a file per asset
// (see AssetFile for names and kinds).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> loaded = new List<AssetBundle>();
        readonly string folder;
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        AssetBundle(string folder) { this.folder = folder; }

        /// <summary>The bundle in that folder, null when missing.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!Directory.Exists(path))
            {
                Debug.LogError("AssetBundle: no bundle at " + path);
                return null;
            }
            var ab = new AssetBundle(path);
            loaded.Add(ab);
            return ab;
        }

        internal static void UnloadAll()
        {
            foreach (AssetBundle ab in loaded.ToArray()) ab.Unload(true);
        }

        /// <summary>The named asset (the same object on every call), null when absent.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            string path = AssetFile.Find(folder, name, typeof(T));
            return path is null ? null : (T)AssetFile.Cached(assets, path);
        }

        /// <summary>Frees the bundle; true also destroys the assets loaded from it.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (destroyed) return;
            loaded.Remove(this);
            if (unloadAllLoadedObjects) AssetFile.DestroyAll(assets);
            else assets.Clear();
            destroyed = true;
        }
    }
}
