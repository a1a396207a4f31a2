// Stand-in for DG.Tweening (DOTween): a reusable set of tween settings applied with SetAs.
namespace DG.Tweening
{
    public class TweenParams
    {
        internal int? loops;
        internal LoopType loopType;
        internal Ease? ease;

        public TweenParams SetLoops(int loops, LoopType? loopType = null) { this.loops = loops; if (loopType.HasValue) this.loopType = loopType.Value; return this; }
        public TweenParams SetEase(Ease ease) { this.ease = ease; return this; }
    }
}
