// Stand-in for tolua (LuaInterface): where `require` gets Lua files. The latest constructed loader is the
// instance; ReadFile looks the name up in the search path patterns ("dir/?.lua").
using System.Collections.Generic;
using System.IO;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        protected static LuaFileUtils instance = null;
        protected List<string> searchPaths = new List<string>();
        public bool beZip = false;

        public static LuaFileUtils Instance
        {
            get { return instance ??= new LuaFileUtils(); }
            set { instance = value; }
        }

        public LuaFileUtils()
        {
            instance = this;
        }

        // A folder (gets "/?.lua") or a pattern ending in ".lua"; backslashes become slashes.
        public bool AddSearchPath(string path, bool front = false)
        {
            path = path.Replace('\\', '/');
            if (!path.EndsWith(".lua")) path = path.TrimEnd('/') + "/?.lua";
            if (searchPaths.Contains(path)) return false;
            if (front) searchPaths.Insert(0, path);
            else searchPaths.Add(path);
            return true;
        }

        public string FindFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            if (Path.IsPathRooted(fileName) && File.Exists(fileName)) return fileName;
            if (fileName.EndsWith(".lua")) fileName = fileName.Substring(0, fileName.Length - 4);
            foreach (string pattern in searchPaths)
            {
                string full = pattern.Replace("?", fileName);
                if (File.Exists(full)) return full;
            }
            return null;
        }

        public virtual byte[] ReadFile(string fileName)
        {
            string path = FindFile(fileName);
            return path != null ? File.ReadAllBytes(path) : null;
        }
    }
}
