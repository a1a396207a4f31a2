// Stand-in for UnityEngine.Rendering (Unity engine): renderer shadow casting modes.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1
    }
}
