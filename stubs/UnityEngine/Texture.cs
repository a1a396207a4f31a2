// Stand-in for UnityEngine (Unity engine): an image's size (no pixels are kept).
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
