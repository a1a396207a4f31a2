// Stand-in for UnityEngine (Unity engine): CharacterController; SimpleMove moves the transform, no gravity or collision.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        Vector3 m_Velocity;

        // Like Unity, the y part of the speed is ignored (Unity would apply gravity there instead).
        public bool SimpleMove(Vector3 speed)
        {
            m_Velocity = new Vector3(speed.x, 0f, speed.z);
            transform.position += m_Velocity * Time.deltaTime;
            return true;
        }
    }
}
