// Stand-in for UnityEngine (Unity engine): assets in the Resources folder under Application.dataPath
// (same file kinds as bundles); null when absent.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
            string file = AssetFile.Find(folder, Path.GetFileName(path), typeof(Object));
            return file is null ? null : AssetFile.Cached(cache, file);
        }

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { progress = 1f };

        internal static void Clear() => AssetFile.DestroyAll(cache);
    }
}
