// Stand-in for DG.Tweening (DOTween): ease curves. Each family has an "in" curve; out and in-out
// are derived from it. Flash and internal eases run linear.
using System;

namespace DG.Tweening
{
    internal static class EaseCurves
    {
        public static float Evaluate(Ease ease, float t)
        {
            if (ease == Ease.Unset) ease = Ease.OutQuad;
            int i = (int)ease;
            if (i < (int)Ease.InSine || i > (int)Ease.InOutBounce) return t;
            int family = (i - 2) / 3, kind = (i - 2) % 3;
            if (kind == 0) return In(family, t);
            if (kind == 1) return 1f - In(family, 1f - t);
            return t < 0.5f ? In(family, t * 2f) * 0.5f : 1f - In(family, 2f - t * 2f) * 0.5f;
        }

        static float In(int family, float t)
        {
            switch (family)
            {
                case 0: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case 1: return t * t;
                case 2: return t * t * t;
                case 3: return t * t * t * t;
                case 4: return t * t * t * t * t;
                case 5: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
                case 6: return 1f - (float)Math.Sqrt(Math.Max(0, 1 - t * t));
                case 7:
                    if (t <= 0f || t >= 1f) return t;
                    return -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1 - 0.075) * 2 * Math.PI / 0.3));
                case 8: const float s = 1.70158f; return t * t * ((s + 1) * t - s);
                default: return 1f - OutBounce(1f - t);
            }
        }

        static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
        }
    }
}
