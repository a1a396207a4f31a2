// Stand-in for FairyGUI: NTexture, a region of a texture (region in pixels, y from the top, as
// FairyGUI counts; uvRect in Unity's bottom-up texture space).
using UnityEngine;

namespace FairyGUI
{
    public class NTexture
    {
        public Texture nativeTexture { get; }
        public Rect region { get; }
        public Rect uvRect { get; }
        public int width => (int)region.width;
        public int height => (int)region.height;

        public NTexture(Texture texture) : this(texture, new Rect(0, 0, texture != null ? texture.width : 0, texture != null ? texture.height : 0)) { }

        public NTexture(Texture texture, Rect region)
        {
            nativeTexture = texture;
            this.region = region;
            float w = texture != null ? texture.width : 0, h = texture != null ? texture.height : 0;
            uvRect = w > 0 && h > 0 ? new Rect(region.x / w, 1f - (region.y + region.height) / h, region.width / w, region.height / h) : new Rect(0, 0, 1, 1);
        }
    }
}
