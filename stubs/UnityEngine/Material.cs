// Stand-in for UnityEngine (Unity engine): Material keeping named float / color properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        internal Material(string name) { this.name = name; }

        public Material(Material source)
        {
            name = source.name;
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
        }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) => m_Floats.TryGetValue(name, out float v) ? v : 0f;
        public void SetColor(string name, Color value) { m_Colors[name] = value; }
        public Color GetColor(string name) => m_Colors.TryGetValue(name, out Color v) ? v : default;
    }
}
