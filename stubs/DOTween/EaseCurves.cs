// Stand-in for DG.Tweening (DOTween): the ease curves the project selects; the others run linear.
using System;

namespace DG.Tweening
{
    internal static class EaseCurves
    {
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(2f - 2f * t, 3) / 2f;
                case Ease.OutCirc: return (float)Math.Sqrt(1f - (1f - t) * (1f - t));
                default: return t;
            }
        }
    }
}
