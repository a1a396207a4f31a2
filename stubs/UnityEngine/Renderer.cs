// Stand-in for UnityEngine (Unity engine): Renderer base. `material(s)` gives this renderer its own copies
// (made once), `sharedMaterial(s)` the shared ones, as in Unity.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material[] m_Materials = new Material[0];
        bool m_Instanced;
        ShadowCastingMode m_ShadowCastingMode = ShadowCastingMode.On;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public ShadowCastingMode shadowCastingMode { get { return m_ShadowCastingMode; } set { m_ShadowCastingMode = value; } }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                else m_Materials = (Material[])m_Materials.Clone();
                m_Materials[0] = value;
                m_Instanced = false;
            }
        }

        public Material material
        {
            get { Instance(); return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { sharedMaterial = value; m_Instanced = true; }
        }

        void Instance()
        {
            if (m_Instanced) return;
            Material[] copy = new Material[m_Materials.Length];
            for (int i = 0; i < copy.Length; i++)
                if (m_Materials[i] != null)
                {
                    copy[i] = new Material(m_Materials[i]);
                    copy[i].name = m_Materials[i].name + " (Instance)";
                }
            m_Materials = copy;
            m_Instanced = true;
        }
    }
}
