// Stand-in for UnityEngine (Unity engine): TrailRenderer settings; no trail points are generated.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        float m_Time = 5f;
        float m_StartWidth = 1f;
        float m_EndWidth = 1f;

        public float time { get { return m_Time; } set { m_Time = value; } }
        public float startWidth { get { return m_StartWidth; } set { m_StartWidth = value; } }
        public float endWidth { get { return m_EndWidth; } set { m_EndWidth = value; } }
        public int positionCount => 0;

        public void Clear() { }
    }
}
