// Stand-in for UnityEngine (Unity engine): MeshRenderer, MeshFilter.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        Mesh m_Mesh;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
    }
}
