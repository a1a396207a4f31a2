// Stand-in for DG.Tweening (DOTween): a reusable set of tween settings applied with SetAs.
namespace DG.Tweening
{
    public class TweenParams
    {
        internal int? loops;
        internal LoopType loopType;
        internal Ease? ease;
        internal float delay;
        internal bool? autoKill;
        internal TweenCallback onComplete, onKill;

        public TweenParams Clear() { loops = null; ease = null; delay = 0f; autoKill = null; onComplete = onKill = null; return this; }
        public TweenParams SetLoops(int loops, LoopType? loopType = null) { this.loops = loops; if (loopType.HasValue) this.loopType = loopType.Value; return this; }
        public TweenParams SetEase(Ease ease) { this.ease = ease; return this; }
        public TweenParams SetDelay(float delay) { this.delay = delay; return this; }
        public TweenParams SetAutoKill(bool autoKill = true) { this.autoKill = autoKill; return this; }
        public TweenParams OnComplete(TweenCallback action) { onComplete = action; return this; }
        public TweenParams OnKill(TweenCallback action) { onKill = action; return this; }
    }
}
