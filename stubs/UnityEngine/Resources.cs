// Stand-in for UnityEngine (Unity engine): assets in the Resources folder under Application.dataPath
// (same file kinds as bundles); null when absent.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string folder = Path.Combine(Application.dataPath ?? "", "Resources");
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir)) folder = Path.Combine(folder, dir);
            string file = AssetFile.Find(folder, Path.GetFileName(path), systemTypeInstance);
            return file is null ? null : AssetFile.Cached(cache, file);
        }

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation(true);

        internal static void Clear() => AssetFile.DestroyAll(cache);
    }
}
