// Stand-in for UnityEngine (Unity engine): coordinate space for Translate/Rotate.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
