// Stand-in for DG.Tweening (DOTween): steps every standalone tween once a frame from the engine's
// frame runner (Host.onTweens) with Time.deltaTime; Host.onReset drops them all.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            // Re-hooked each time so a host reset that clears its delegates cannot unhook us.
            Host.onTweens -= Update;
            Host.onTweens += Update;
            Host.onReset -= Reset;
            Host.onReset += Reset;
            tweens.Add(t);
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
                if (t.parent == null) t.Step(dt);
            tweens.RemoveAll(t => !t.active || t.parent != null);
        }

        static void Reset() => tweens.Clear();

        internal static int Kill(object targetOrId, bool complete)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.parent != null) continue;
                if (targetOrId == null || ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId))
                {
                    t.DoKill(complete);
                    n++;
                }
            }
            return n;
        }
    }
}
