// Stand-in for UnityEngine (Unity engine): a sound of a given length (no samples are kept).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }
}
