// Stand-in for UnityEngine (Unity engine): a rectangle of a texture.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture texture { get; internal set; }
        public Rect textureRect { get; internal set; }
    }
}
