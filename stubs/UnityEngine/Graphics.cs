// Stand-in for UnityEngine (Unity engine): Graphics.DrawMesh records what would be drawn in the current frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Graphics
    {
        public class DrawCall
        {
            public Mesh mesh;
            public Matrix4x4 matrix;
            public Material material;
            public int layer;
        }

        static int s_Frame = -1;
        static readonly List<DrawCall> s_Drawn = new List<DrawCall>();

        static Graphics()
        {
            Host.onReset += () => { s_Drawn.Clear(); s_Frame = -1; };
        }

        // stand-in only: the DrawMesh calls of the latest frame that drew anything
        public static IReadOnlyList<DrawCall> drawn => s_Drawn;

        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer)
        {
            if (s_Frame != Time.frameCount) { s_Drawn.Clear(); s_Frame = Time.frameCount; }
            s_Drawn.Add(new DrawCall { mesh = mesh, matrix = matrix, material = material, layer = layer });
        }
    }
}
