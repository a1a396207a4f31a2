// Stand-in for DG.Tweening (DOTween): chained settings (SetEase, SetDelay, SetLoops, callbacks, SetAs).
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.easeType = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && !t.started) t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && !t.started) { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; }
            return t;
        }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }

        public static T SetAs<T>(this T t, TweenParams p) where T : Tween
        {
            if (t == null || p == null) return t;
            if (p.loops.HasValue) t.SetLoops(p.loops.Value, p.loopType);
            if (p.ease.HasValue) t.easeType = p.ease.Value;
            return t;
        }
    }
}
