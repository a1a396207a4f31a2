// Stand-in for DG.Tweening (DOTween): a timeline of tweens. Each nested tween starts (and captures
// its start values) when the sequence's time reaches its place; the sequence's ease shapes its time.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> children = new List<Tween>();

        internal Sequence() { easeType = Ease.Linear; }

        public Sequence Append(Tween t) => Insert(duration, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            // Like DOTween, a sequence that has begun playing (or is dead) takes no more tweens;
            // the refused tween plays on its own.
            if (t == null || t == this || t.parent != null || !t.active || !active || started) return this;
            t.parent = this;
            t.seqStart = atPosition;
            int i = children.Count;
            while (i > 0 && children[i - 1].seqStart > atPosition) i--;
            children.Insert(i, t);
            if (atPosition + t.SeqLength > duration) duration = atPosition + t.SeqLength;
            return this;
        }

        internal override void Startup() { }

        internal override void Apply(float eased)
        {
            float time = eased * duration;
            foreach (Tween c in children.ToArray())
                c.SeqGoto(time - c.seqStart);
        }
    }
}
