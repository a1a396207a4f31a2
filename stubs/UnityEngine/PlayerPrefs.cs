// Stand-in for UnityEngine (Unity engine): key/value preferences kept in a file under persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static Store Data
        {
            get
            {
                if (store is null) Load();
                return store;
            }
        }

        static string FilePath => string.IsNullOrEmpty(Application.persistentDataPath) ? null : Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static void Load()
        {
            store = new Store();
            string path = FilePath;
            if (path is null || !File.Exists(path)) return;
            store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path));
        }

        /// <summary>Drops unsaved values; the file is read again on next use.</summary>
        internal static void Reload() => store = null;

        public static void Save()
        {
            string path = FilePath;
            if (path is null || store is null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(store));
        }

        static void Remove(string key)
        {
            Data.ints.Remove(key);
            Data.strings.Remove(key);
        }

        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
    }
}
