// Stand-in for UnityEngine (Unity engine): TrailRenderer settings; no trail points are generated.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        float m_Time = 5f;

        public float time { get { return m_Time; } set { m_Time = value; } }

        // stand-in only: the game time of the last Clear, -1 before any
        public float clearedAt { get; private set; } = -1f;

        public void Clear() { clearedAt = Time.time; }
    }
}
