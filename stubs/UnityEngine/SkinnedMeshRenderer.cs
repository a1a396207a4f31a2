// Stand-in for UnityEngine (Unity engine): SkinnedMeshRenderer (no skinning; BakeMesh names the target after the renderer).
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public void BakeMesh(Mesh mesh)
        {
            if (mesh != null) mesh.name = name;
        }
    }
}
