// Stand-in for UnityEngine.Rendering.Universal (Unity URP): per-camera URP settings, stored only.
namespace UnityEngine.Rendering.Universal
{
    public class UniversalAdditionalCameraData : MonoBehaviour
    {
        int m_RendererIndex = -1;
        bool m_RenderPostProcessing;
        bool m_RenderShadows = true;

        // -1 = the pipeline's default renderer
        public int rendererIndex => m_RendererIndex;
        public bool renderPostProcessing { get { return m_RenderPostProcessing; } set { m_RenderPostProcessing = value; } }
        public bool renderShadows { get { return m_RenderShadows; } set { m_RenderShadows = value; } }

        public void SetRenderer(int index) { m_RendererIndex = index; }
    }

    public static class CameraExtensions
    {
        // The camera's URP data component, added on first use as Unity does.
        public static UniversalAdditionalCameraData GetUniversalAdditionalCameraData(this Camera camera)
        {
            UniversalAdditionalCameraData d = camera.gameObject.GetComponent<UniversalAdditionalCameraData>();
            if (d == null) d = camera.gameObject.AddComponent<UniversalAdditionalCameraData>();
            return d;
        }
    }
}
