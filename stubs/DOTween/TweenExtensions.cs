// Stand-in for DG.Tweening (DOTween): control calls on a tween (Play, Pause, Kill, Complete, state).
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (t != null && t.active && !t.complete) t.playing = true; return t; }
        public static T Pause<T>(this T t) where T : Tween { if (t != null && t.active) t.playing = false; return t; }
        public static void Kill(this Tween t, bool complete = false) { t?.DoKill(complete); }
        public static bool IsPlaying(this Tween t) => t != null && t.active && t.playing && !t.complete;
    }
}
