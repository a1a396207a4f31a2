// Stand-in for DG.Tweening (DOTween): steps every standalone tween once a frame from the engine's
// frame runner (Host.onTweens) with Time.deltaTime; Host.onReset drops them all.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            Host.onTweens += Update;
            Host.onReset += () => tweens.Clear();
        }

        internal static void Add(Tween t) => tweens.Add(t);

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
                if (t.parent == null) t.Step(dt);
            tweens.RemoveAll(t => !t.active || t.parent != null);
        }

        internal static int Kill(object target)
        {
            int n = 0;
            foreach (Tween t in tweens)
            {
                if (!t.active || t.parent != null) continue;
                if (ReferenceEquals(t.target, target))
                {
                    t.DoKill();
                    n++;
                }
            }
            return n;
        }
    }
}
