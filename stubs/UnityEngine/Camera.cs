// Stand-in for UnityEngine (Unity engine): Camera with a real perspective projection from fieldOfView
// (vertical, degrees), nearClipPlane, the normalized viewport rect and Screen size.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float m_FieldOfView = 60f;
        float m_Near = 0.3f;
        Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public float nearClipPlane { get { return m_Near; } set { m_Near = value; } }
        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

        Rect pixelRect => new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height);
        float aspect
        {
            get { Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
        }

        // The enabled camera on an active object tagged "MainCamera" (the first one found).
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.all)
                {
                    if (!go.activeInHierarchy || go.tag != "MainCamera") continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        float TanHalf => (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);

        // x, y in pixels (origin bottom-left), z = distance in front of the camera along its forward axis
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Rect p = pixelRect;
            float z = local.z;
            float th = TanHalf;
            float nx = z != 0f ? local.x / (z * th * aspect) : 0f;
            float ny = z != 0f ? local.y / (z * th) : 0f;
            return new Vector3(p.x + (nx + 1f) * 0.5f * p.width, p.y + (ny + 1f) * 0.5f * p.height, z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect p = pixelRect;
            float nx = p.width > 0f ? (position.x - p.x) / p.width * 2f - 1f : 0f;
            float ny = p.height > 0f ? (position.y - p.y) / p.height * 2f - 1f : 0f;
            float z = position.z, th = TanHalf;
            Vector3 local = new Vector3(nx * z * th * aspect, ny * z * th, z);
            return transform.position + transform.rotation * local;
        }

        // From the point on the near plane under the screen position, away from the camera.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 onNear = ScreenToWorldPoint(new Vector3(position.x, position.y, m_Near));
            return new Ray(onNear, onNear - transform.position);
        }
    }
}
