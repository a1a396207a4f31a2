// Stand-in for DG.Tweening (DOTween): a reusable set of tween settings applied with SetAs.
namespace DG.Tweening
{
    public class TweenParams
    {
        internal int loops;
        internal Ease ease;

        public TweenParams SetLoops(int loops) { this.loops = loops; return this; }
        public TweenParams SetEase(Ease ease) { this.ease = ease; return this; }
    }
}
