// Stand-in for DG.Tweening (DOTween): the tween base. A tween waits its delay, captures its start
// values when it starts, then plays duration * loops (Restart or Yoyo) with its ease, firing
// OnComplete/OnKill. Standalone tweens are stepped by TweenManager; nested ones by their Sequence.
namespace DG.Tweening
{
    public abstract class Tween
    {
        public object target;
        internal float duration, delay, elapsedDelay, position, seqStart;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease easeType;
        internal bool playing = true, active = true, complete, started, delayDone;
        internal Sequence parent;
        internal TweenCallback onComplete, onKill;

        protected Tween() { TweenManager.Add(this); }

        internal abstract void Startup();
        internal abstract void Apply(float eased);

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal void Step(float dt)
        {
            if (!active || !playing) return;
            if (!delayDone)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                delayDone = true;
            }
            Goto(position + dt, FullDuration);
        }

        // Driven by the parent sequence; t is the time since this tween's place in it.
        internal void SeqGoto(float t)
        {
            if (t >= 0f) Goto(t, duration);
        }

        internal void Goto(float pos, float full)
        {
            if (!started) { started = true; Startup(); }
            if (pos > full) pos = full;
            position = pos;
            float frac; int loop;
            if (pos >= full) { frac = 1f; loop = loops - 1; }
            else { loop = (int)(pos / duration); frac = (pos - loop * duration) / duration; }
            if (loopType == LoopType.Yoyo && (loop & 1) == 1) frac = 1f - frac;
            Apply(EaseCurves.Evaluate(easeType, frac));
            if (pos >= full && !complete)
            {
                complete = true;
                onComplete?.Invoke();
                if (parent == null) DoKill();
            }
        }

        internal void DoKill()
        {
            if (!active) return;
            active = false;
            onKill?.Invoke();
        }
    }
}
