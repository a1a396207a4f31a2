// Stand-in for UnityEngine (Unity engine): LineRenderer keeping its points and widths.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[] { Vector3.zero, new Vector3(0, 0, 1) };
        float m_StartWidth = 1f;
        float m_EndWidth = 1f;

        public float startWidth { get { return m_StartWidth; } set { m_StartWidth = value; } }
        public float endWidth { get { return m_EndWidth; } set { m_EndWidth = value; } }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length)
            {
                Debug.LogError("LineRenderer.SetPosition index " + index + " out of bounds (positionCount " + m_Positions.Length + ")");
                return;
            }
            m_Positions[index] = position;
        }
    }
}
