// Stand-in for UnityEngine (Unity engine): an image's height (no pixels are kept).
namespace UnityEngine
{
    public class Texture : Object
    {
        public int height { get; internal set; }
    }
}
