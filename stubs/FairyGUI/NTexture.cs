// Stand-in for FairyGUI: NTexture, a region of a texture (region in pixels, y from the top, as
// FairyGUI counts).
using UnityEngine;

namespace FairyGUI
{
    public class NTexture
    {
        public Rect region { get; }

        public NTexture(Texture texture, Rect region) { this.region = region; }
    }
}
