// Stand-in for UnityEngine (Unity engine): Shader handles by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        Shader() { }

        // The same Shader object for the same name.
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!s_Shaders.TryGetValue(name, out Shader s) || s == null)
            {
                s = new Shader { name = name };
                s_Shaders[name] = s;
            }
            return s;
        }
    }
}
