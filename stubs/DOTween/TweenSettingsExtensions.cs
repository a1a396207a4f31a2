// Stand-in for DG.Tweening (DOTween): chained settings (SetEase, SetDelay, SetLoops, callbacks, SetAs).
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.easeType = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

        /// <summary>
        /// Only loops and ease are copied, with Restart loops; DOTween's SetAs also copies the
        /// params' delay, callbacks and other settings.
        /// </summary>
        public static T SetAs<T>(this T t, TweenParams p) where T : Tween
        {
            t.SetLoops(p.loops, LoopType.Restart);
            t.easeType = p.ease;
            return t;
        }
    }
}
