// Stand-in for UnityEngine.U2D (Unity engine): named sprites packed on one texture.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        internal readonly List<Sprite> sprites = new List<Sprite>();

        /// <summary>A copy of the named sprite ("name(Clone)", like Unity), null when absent.</summary>
        public Sprite GetSprite(string name)
        {
            foreach (Sprite s in sprites)
                if (s.name == name) return new Sprite { name = name + "(Clone)", texture = s.texture, textureRect = s.textureRect };
            return null;
        }
    }
}
