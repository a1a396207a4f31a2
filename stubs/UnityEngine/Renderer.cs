// Stand-in for UnityEngine (Unity engine): Renderer base. `material` gives this renderer its own copy
// (made once), `sharedMaterial` the shared one, as in Unity.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material m_Material;
        bool m_Instanced;
        ShadowCastingMode m_ShadowCastingMode = ShadowCastingMode.On;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public ShadowCastingMode shadowCastingMode { get { return m_ShadowCastingMode; } set { m_ShadowCastingMode = value; } }

        public Material sharedMaterial
        {
            get { return m_Material; }
            set
            {
                m_Material = value;
                m_Instanced = false;
            }
        }

        public Material material
        {
            get
            {
                if (!m_Instanced && m_Material != null) m_Material = new Material(m_Material);
                m_Instanced = true;
                return m_Material;
            }
        }
    }
}
