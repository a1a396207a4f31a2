// Stand-in for UnityEngine (Unity engine): AudioSource; a sound counts as playing until its clip's length
// has passed in game time (Time.time), or until Stop when looping.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        bool m_Loop;
        float m_Volume = 1f;
        bool m_Playing;
        float m_StartedAt;
        float m_OneShotEnd = float.NegativeInfinity;
        AudioClip m_LastOneShot;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        // stand-in only: the clip of the last PlayOneShot
        public AudioClip lastOneShot => m_LastOneShot;

        float Elapsed => Time.time - m_StartedAt;

        bool ClipPlaying
        {
            get
            {
                if (!m_Playing || m_Clip == null) return false;
                if (m_Loop) return true;
                return Elapsed < m_Clip.length;
            }
        }

        public bool isPlaying => ClipPlaying || Time.time < m_OneShotEnd;

        public void Play()
        {
            m_Playing = true;
            m_StartedAt = Time.time;
        }

        public void PlayOneShot(AudioClip clip)
        {
            m_LastOneShot = clip;
            float end = Time.time + clip.length;
            if (end > m_OneShotEnd) m_OneShotEnd = end;
        }

        public void Stop()
        {
            m_Playing = false;
            m_OneShotEnd = float.NegativeInfinity;
        }
    }
}
