// Stand-in for DG.Tweening (DOTween): control calls on a tween (Play, Pause, Kill, state).
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { t.playing = true; return t; }
        public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
        public static void Kill(this Tween t) { t.DoKill(); }
        public static bool IsPlaying(this Tween t) => t.active && t.playing;
    }
}
