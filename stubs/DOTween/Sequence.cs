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
            t.parent = this;
            t.seqStart = atPosition;
            children.Add(t);
            if (atPosition + t.duration > duration) duration = atPosition + t.duration;
            return this;
        }

        internal override void Startup() { }

        internal override void Apply(float eased)
        {
            float time = eased * duration;
            foreach (Tween c in children)
                c.SeqGoto(time - c.seqStart);
        }
    }
}
