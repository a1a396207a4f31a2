// Stand-in for UnityEngine (Unity engine): ParticleSystem play state. A non-looping system plays for
// start delay + duration + start lifetime of game time (Time.time), then counts as stopped. Play/Pause/Stop act on child systems too.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        float duration = 5f;
        bool loop = true;
        float startLifetimeMultiplier = 5f;
        float startDelayMultiplier = 0f;
        bool m_Playing;
        bool m_Paused;
        float m_StartedAt;
        float m_PausedAt;

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }

            public float startLifetimeMultiplier => ps.startLifetimeMultiplier;
            public float startDelayMultiplier => ps.startDelayMultiplier;
            public float duration => ps.duration;
        }

        public MainModule main => new MainModule(this);

        float Elapsed => (m_Paused ? m_PausedAt : Time.time) - m_StartedAt;
        bool Running => m_Playing && (loop || Elapsed < startDelayMultiplier + duration + startLifetimeMultiplier);

        public bool isPlaying => Running && !m_Paused;
        public bool isPaused => Running && m_Paused;
        public bool isStopped => !Running;

        ParticleSystem[] Systems() => GetComponentsInChildren<ParticleSystem>(true);

        public void Play()
        {
            foreach (ParticleSystem p in Systems())
            {
                if (p.isPaused)
                {
                    p.m_StartedAt += Time.time - p.m_PausedAt;
                    p.m_Paused = false;
                }
                else if (!p.isPlaying)
                {
                    p.m_Playing = true;
                    p.m_Paused = false;
                    p.m_StartedAt = Time.time;
                }
            }
        }

        public void Pause()
        {
            foreach (ParticleSystem p in Systems())
                if (p.isPlaying) { p.m_Paused = true; p.m_PausedAt = Time.time; }
        }

        public void Stop()
        {
            foreach (ParticleSystem p in Systems())
            {
                // Stop ends the system at once here, whereas Unity's default Stop only stops
                // emitting and lets the live particles run out.
                p.m_Playing = false;
                p.m_Paused = false;
            }
        }
    }
}
