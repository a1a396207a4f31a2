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

        public static LuaFileUtils Instance => instance;

        public LuaFileUtils()
        {
            instance = this;
        }

        // A folder (gets "/?.lua") or a pattern ending in ".lua"; backslashes become slashes.
        public void AddSearchPath(string path)
        {
            path = path.Replace('\\', '/');
            if (!path.EndsWith(".lua")) path += "/?.lua";
            searchPaths.Add(path);
        }

        public virtual byte[] ReadFile(string fileName)
        {
            foreach (string pattern in searchPaths)
            {
                string full = pattern.Replace("?", fileName);
                if (File.Exists(full)) return File.ReadAllBytes(full);
            }
            return null;
        }
    }
}
