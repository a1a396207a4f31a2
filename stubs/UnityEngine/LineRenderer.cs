// Stand-in for UnityEngine (Unity engine): LineRenderer widths; the points are not kept (nothing draws them).
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;

        public void SetPosition(int index, Vector3 position) { }
    }
}
