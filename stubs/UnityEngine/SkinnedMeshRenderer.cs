// Stand-in for UnityEngine (Unity engine): SkinnedMeshRenderer (no skinning; BakeMesh names the target after the source).
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        Mesh m_SharedMesh;

        public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; } }

        public void BakeMesh(Mesh mesh)
        {
            if (mesh != null) mesh.name = m_SharedMesh != null ? m_SharedMesh.name : name;
        }
    }
}
