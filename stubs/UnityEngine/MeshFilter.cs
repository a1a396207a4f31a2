// Stand-in for UnityEngine (Unity engine): MeshFilter, the mesh a MeshRenderer shows.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }
}
