// Stand-in for UnityEngine (Unity engine): Rigidbody; settings are stored, no dynamics are simulated.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        bool m_UseGravity = true;
        bool m_FreezeRotation;
        Vector3 m_Velocity;

        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
        public bool freezeRotation { get { return m_FreezeRotation; } set { m_FreezeRotation = value; } }
        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
    }
}
