// Stand-in for UnityEngine (Unity engine): Animator; records the played state, layer, normalized time and speed.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        float m_Speed = 1f;
        string m_State;
        int m_Layer = -1;
        float m_NormalizedTime;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }

        // stand-in only: what was played last
        public string currentStateName => m_State;
        public int currentLayer => m_Layer;
        public float startNormalizedTime => m_NormalizedTime;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            m_State = stateName;
            m_Layer = layer;
            // NegativeInfinity means "keep the current time"; a new state then starts from 0
            m_NormalizedTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
        }
    }
}
