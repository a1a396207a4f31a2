// Stand-in for UnityEngine (Unity engine): CharacterController; SimpleMove moves the transform, no gravity or collision.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        Vector3 m_Center = Vector3.zero;
        float m_Radius = 0.5f;
        float m_Height = 2f;
        Vector3 m_Velocity;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        public float height { get { return m_Height; } set { m_Height = value; } }
        public Vector3 velocity => m_Velocity;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(m_Center, s),
                    new Vector3(m_Radius * 2f * System.Math.Abs(s.x), m_Height * System.Math.Abs(s.y), m_Radius * 2f * System.Math.Abs(s.z)));
            }
        }

        // Like Unity, the y part of the speed is ignored (Unity would apply gravity there instead).
        public bool SimpleMove(Vector3 speed)
        {
            m_Velocity = new Vector3(speed.x, 0f, speed.z);
            transform.position += m_Velocity * Time.deltaTime;
            return true;
        }

        public void Move(Vector3 motion)
        {
            transform.position += motion;
            m_Velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
        }
    }
}
