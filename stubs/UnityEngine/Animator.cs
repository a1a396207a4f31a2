// Stand-in for UnityEngine (Unity engine): Animator; records the played state, layer, normalized time and speed,
// and keeps parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        float m_Speed = 1f;
        string m_State;
        int m_Layer = -1;
        float m_NormalizedTime;
        float m_PlayedAt;
        List<string> m_Played = new List<string>();
        Dictionary<string, object> m_Params = new Dictionary<string, object>();

        public float speed { get { return m_Speed; } set { m_Speed = value; } }

        // stand-in only: what was played last, and every Play in order
        public string currentStateName => m_State;
        public int currentLayer => m_Layer;
        public float startNormalizedTime => m_NormalizedTime;
        public float playedAtTime => m_PlayedAt;
        public IReadOnlyList<string> playedStates => m_Played;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            m_State = stateName;
            m_Layer = layer;
            // NegativeInfinity means "keep the current time"; a new state then starts from 0
            m_NormalizedTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
            m_PlayedAt = Time.time;
            m_Played.Add(stateName);
        }

        public void SetTrigger(string name) { m_Params[name] = true; }
        public void ResetTrigger(string name) { m_Params.Remove(name); }
        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public bool GetBool(string name) => m_Params.TryGetValue(name, out object v) && v is bool b && b;
        public void SetFloat(string name, float value) { m_Params[name] = value; }
        public float GetFloat(string name) => m_Params.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        public int GetInteger(string name) => m_Params.TryGetValue(name, out object v) && v is int i ? i : 0;
    }
}
