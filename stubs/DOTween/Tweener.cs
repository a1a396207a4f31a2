// Stand-in for DG.Tweening (DOTween): a tween of one value, built from a start-capture and an
// apply step that gets the eased fraction (0..1).
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;

        internal Tweener(object target, float duration, Action startup, Action<float> apply)
        {
            easeType = Ease.OutQuad;
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
        }

        internal override void Startup() => startup();
        internal override void Apply(float eased) => apply(eased);
    }
}
