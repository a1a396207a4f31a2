// Stand-in for DG.Tweening (DOTween): the Transform and Material shortcuts the project calls.
// Start values are read when a tween starts (after its delay, or when its sequence reaches it).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static float L(float a, float b, float t) => a + (b - a) * t;
        static Vector3 L(Vector3 a, Vector3 b, float t) => new Vector3(L(a.x, b.x, t), L(a.y, b.y, t), L(a.z, b.z, t));
        static Vector3 Snap(Vector3 v, bool snap) => snap ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;

        /// <summary>
        /// Unlike DOTween's DOMove, this stub has no snapping argument, so positions are never
        /// rounded to whole values.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = target.position, e => target.position = L(from, endValue, e));
        }

        // One axis (0 x, 1 y, 2 z) of the position; the other axes are left as they are each step.
        static Tweener Axis(Transform tr, float end, float duration, int axis, bool local)
        {
            float from = 0f;
            return new Tweener(tr, duration,
                () => from = (local ? tr.localPosition : tr.position)[axis],
                e =>
                {
                    Vector3 p = local ? tr.localPosition : tr.position;
                    float v = L(from, end, e);
                    if (axis == 0) p.x = v; else if (axis == 1) p.y = v; else p.z = v;
                    if (local) tr.localPosition = p; else tr.position = p;
                });
        }

        /// <summary>
        /// DOTween's DOMoveX, DOMoveY, DOMoveZ and DOLocalMoveZ also take an optional snapping
        /// argument, but these stubs have none.
        /// </summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration) => Axis(target, endValue, duration, 0, false);
        public static Tweener DOMoveY(this Transform target, float endValue, float duration) => Axis(target, endValue, duration, 1, false);
        public static Tweener DOMoveZ(this Transform target, float endValue, float duration) => Axis(target, endValue, duration, 2, false);
        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration) => Axis(target, endValue, duration, 2, true);

        static float DeltaAngle(float a, float b)
        {
            float d = (b - a) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        // Fast: shortest way per axis; FastBeyond360: from the current angles to the given ones,
        // full turns included; WorldAxisAdd: the given rotation added on world axes.
        static Tweener Rotate(Transform tr, Vector3 end, float duration, RotateMode mode, bool local)
        {
            Quaternion q0 = Quaternion.identity;
            Vector3 e0 = Vector3.zero, delta = Vector3.zero;
            return new Tweener(tr, duration,
                () =>
                {
                    q0 = local ? tr.localRotation : tr.rotation;
                    e0 = q0.eulerAngles;
                    if (mode == RotateMode.Fast) delta = new Vector3(DeltaAngle(e0.x, end.x), DeltaAngle(e0.y, end.y), DeltaAngle(e0.z, end.z));
                    else if (mode == RotateMode.FastBeyond360) delta = end - e0;
                    else delta = end;
                },
                e =>
                {
                    Quaternion q;
                    if (mode == RotateMode.WorldAxisAdd) q = Quaternion.Euler(delta * e) * q0;
                    else q = Quaternion.Euler(e0 + delta * e);
                    if (local) tr.localRotation = q; else tr.rotation = q;
                });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rotate(target, endValue, duration, mode, false);
        /// <summary>
        /// Here mode must be passed, whereas DOTween's DOLocalRotate defaults it to Fast, as
        /// DORotate above does.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) => Rotate(target, endValue, duration, mode, true);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.one;
            return new Tweener(target, duration, () => from = target.localScale, e => target.localScale = L(from, endValue, e));
        }

        // numJumps arcs of jumpPower height over a straight (linear) way from the start to endValue.
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 from = Vector3.zero;
            Tweener t = new Tweener(target, duration, () => from = target.position, e =>
            {
                Vector3 p = L(from, endValue, e);
                float f = e * numJumps;
                f -= (float)Math.Floor(f);
                if (e >= 1f) f = 0f;
                p.y += jumpPower * 4f * f * (1f - f);
                target.position = p;
            });
            t.easeType = Ease.Linear;
            Sequence s = DOTween.Sequence();
            s.target = target;
            s.Append(t);
            return s;
        }

        // Shakes the local position through random points (about vibrato per second) whose size is
        // strength per axis, shrinking to nothing when fadeOut; it ends back at the start.
        // randomness (0..180 degrees) is how far each swing may turn away from straight back.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            // DOTween's DOShakePosition gives vibrato, randomness, snapping and fadeOut default
            // values, but in this stub every one of them must be passed.
            Vector3 start = Vector3.zero;
            Vector3[] pts = null;
            Tweener t = new Tweener(target, duration,
                () =>
                {
                    start = target.localPosition;
                    int n = Math.Max(2, (int)Math.Round(vibrato * duration));
                    pts = new Vector3[n + 1];
                    Vector3 dir = UnityEngine.Random.insideUnitSphere.normalized;
                    for (int i = 1; i < n; i++)
                    {
                        Vector3 turn = UnityEngine.Random.insideUnitSphere * (2f * randomness / 180f);
                        dir = (-dir + turn).normalized;
                        float size = fadeOut ? 1f - (float)i / n : 1f;
                        pts[i] = new Vector3(dir.x * strength.x, dir.y * strength.y, dir.z * strength.z) * size;
                    }
                },
                e =>
                {
                    int n = pts.Length - 1;
                    float p = e * n;
                    int i = Math.Min((int)p, n - 1);
                    target.localPosition = Snap(start + L(pts[i], pts[i + 1], p - i), snapping);
                });
            t.easeType = Ease.Linear;
            return t;
        }

        /// <summary>
        /// Unlike DOTween's DOKill, this stub has no complete argument: matching tweens are always
        /// killed where they stand, without being sent to their end values.
        /// </summary>
        public static int DOKill(this Component target) => TweenManager.Kill(target);

        public static Tweener DOColor(this Material target, Color endValue, string property, float duration)
        {
            Color from = Color.white;
            return new Tweener(target, duration, () => from = target.GetColor(property),
                e => target.SetColor(property, new Color(L(from.r, endValue.r, e), L(from.g, endValue.g, e), L(from.b, endValue.b, e), L(from.a, endValue.a, e))));
        }

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.GetFloat(property), e => target.SetFloat(property, L(from, endValue, e)));
        }

        /// <summary>
        /// As with the Component overload, this stub has no complete argument.
        /// </summary>
        public static int DOKill(this Material target) => TweenManager.Kill(target);
    }
}
