// Stand-in for UnityEngine (Unity engine): a rectangle of a texture.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;

        public static Sprite Create(Texture2D texture, Rect rect)
        {
            return new Sprite { texture = texture, rect = rect };
        }

        internal Sprite Copy(string newName)
        {
            Sprite s = Create(texture, rect);
            s.name = newName;
            return s;
        }
    }
}
