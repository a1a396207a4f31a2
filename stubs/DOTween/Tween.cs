// Stand-in for DG.Tweening (DOTween): the tween base. A tween waits its delay, captures its start
// values when it starts, then plays duration * loops (Restart or Yoyo) with its ease, firing
// OnComplete/OnKill. Standalone tweens are stepped by TweenManager; nested ones by their Sequence.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object target;
        public object id;
        internal float duration, delay, elapsedDelay, position, seqStart;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease easeType;
        internal bool autoKill = true, playing = true, active = true, complete, started, delayDone;
        internal Sequence parent;
        internal TweenCallback onComplete, onKill;

        protected Tween() { TweenManager.Add(this); }

        internal abstract void Startup();
        internal abstract void Apply(float eased);

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;
        // Play time inside a sequence: an infinite loop counts once there.
        internal float SeqDuration => duration * (loops < 1 ? 1 : loops);
        internal float SeqLength => delay + SeqDuration;

        internal bool TargetGone => target is UnityEngine.Object o && o == null;

        internal void Step(float dt)
        {
            if (!active || !playing || complete) return;
            if (TargetGone) { active = false; playing = false; return; }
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
            if (!active) return;
            if (TargetGone) { active = false; return; }
            float full = SeqDuration;
            t -= delay;
            if (t < 0f)
            {
                if (!started || position <= 0f) return;
                t = 0f;
            }
            if (t >= full && complete) return;
            if (t < full) complete = false;
            Goto(t, full);
        }

        internal void Goto(float pos, float full)
        {
            if (!started) { started = true; Startup(); }
            if (pos > full) pos = full;
            if (pos < 0f) pos = 0f;
            position = pos;
            float frac; int loop;
            if (duration <= 0f) { frac = 1f; loop = Math.Max(loops, 1) - 1; }
            else if (pos >= full) { frac = 1f; loop = loops - 1; }
            else { loop = (int)(pos / duration); frac = (pos - loop * duration) / duration; }
            if (loopType == LoopType.Yoyo && (loop & 1) == 1) frac = 1f - frac;
            Apply(EaseCurves.Evaluate(easeType, frac));
            if (pos >= full && !complete)
            {
                complete = true;
                if (parent == null) playing = false;
                Fire(onComplete);
                if (autoKill && parent == null) DoKill(false);
            }
        }

        internal void DoKill(bool completeFirst)
        {
            if (!active) return;
            if (completeFirst && !complete && !float.IsInfinity(FullDuration))
            {
                delayDone = true;
                Goto(FullDuration, FullDuration);
                if (!active) return;
            }
            active = false;
            playing = false;
            if (this is Sequence s)
                foreach (Tween c in s.children) c.active = false;
            Fire(onKill);
        }

        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { UnityEngine.Debug.LogWarning("DOTween: a tween callback threw: " + e); }
        }
    }
}
