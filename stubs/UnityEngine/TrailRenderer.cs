// Stand-in for UnityEngine (Unity engine): TrailRenderer settings; no trail points are generated.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        float m_Time = 5f;
        float m_StartWidth = 1f;
        float m_EndWidth = 1f;
        bool m_Emitting = true;
        int m_ClearCount;

        public float time { get { return m_Time; } set { m_Time = value; } }
        public float startWidth { get { return m_StartWidth; } set { m_StartWidth = value; } }
        public float endWidth { get { return m_EndWidth; } set { m_EndWidth = value; } }
        public bool emitting { get { return m_Emitting; } set { m_Emitting = value; } }
        // stand-in only: how many times Clear was called
        public int clearCount => m_ClearCount;
        public int positionCount => 0;

        public void Clear() { m_ClearCount++; }
    }
}
