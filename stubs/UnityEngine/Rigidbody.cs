// Stand-in for UnityEngine (Unity engine): Rigidbody; settings are stored, no dynamics are simulated.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        bool m_UseGravity = true;
        bool m_FreezeRotation;

        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
        public bool freezeRotation { get { return m_FreezeRotation; } set { m_FreezeRotation = value; } }
    }
}
