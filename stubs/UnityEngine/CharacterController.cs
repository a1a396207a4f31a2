// Stand-in for UnityEngine (Unity engine): CharacterController; SimpleMove moves the transform, no gravity or collision.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        // Like Unity, the y part of the speed is ignored (Unity would apply gravity there instead).
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
            return true;
        }
    }
}
