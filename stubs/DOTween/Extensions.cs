// Stand-in for the DOTween tween library's extension methods (DG.Tweening): the settings chained onto a
// tween (TweenSettingsExtensions), the controls (TweenExtensions), the Transform shortcuts
// (ShortcutExtensions) and the UI shortcuts (DOTweenModuleUI). A shortcut's target is the object it
// tweens, so DOTween.Kill(target) and DOKill find it.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t is Tweener tw) tw.ease = ease; // a sequence's own timeline stays linear
            return t;
        }

        /// -1 loops forever; 0 counts as 1.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loopType = loopType;
            return t.SetLoops(loops);
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) => s.Add(s.End, t, null);
        public static Sequence Join(this Sequence s, Tween t) => s.Add(s.LastInsert, t, null);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Add(atPosition, t, null);
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.Add(s.End, null, callback);

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.Extend(interval);
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// True from its making until it completes or is killed.
        public static bool IsPlaying(this Tween t) => !t.killed && !t.complete;

        /// Stops the tween; with complete, it is first moved to its end (its callbacks fire).
        public static void Kill(this Tween t, bool complete = false) => t.Kill(complete);

        /// Back to the start values and playing again (a killed tween stays dead).
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1) => t.Restart(includeDelay, changeDelayTo);
    }

    public static class ShortcutExtensions
    {
        static Vector3 Snap(Vector3 v, bool snapping) =>
            snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;

        static float Lerp(float a, float b, float t) => a + (b - a) * t;

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            TweenManager.Create<Vector3, Vector3, VectorOptions>(target, duration, () =>
            {
                var a = target.position;
                return t => target.position = Snap(Vector3.LerpUnclamped(a, endValue, t), snapping);
            });

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            TweenManager.Create<Vector3, Vector3, VectorOptions>(target, duration, () =>
            {
                var a = target.localPosition;
                return t => target.localPosition = Snap(Vector3.LerpUnclamped(a, endValue, t), snapping);
            });

        /// Moves x alone: the other axes keep whatever they hold, so a tween of y can run beside it.
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            TweenManager.Create<Vector3, Vector3, VectorOptions>(target, duration, () =>
            {
                float a = target.localPosition.x;
                return t => { var p = target.localPosition; p.x = Lerp(a, endValue, t); target.localPosition = Snap(p, snapping); };
            });

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            TweenManager.Create<Vector3, Vector3, VectorOptions>(target, duration, () =>
            {
                float a = target.localPosition.y;
                return t => { var p = target.localPosition; p.y = Lerp(a, endValue, t); target.localPosition = Snap(p, snapping); };
            });

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) =>
            TweenManager.Create<Vector3, Vector3, VectorOptions>(target, duration, () =>
            {
                var a = target.localScale;
                return t => target.localScale = Vector3.LerpUnclamped(a, endValue, t);
            });

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, endValue, duration, mode, () => target.eulerAngles, v => target.eulerAngles = v);

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, endValue, duration, mode, () => target.localEulerAngles, v => target.localEulerAngles = v);

        static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode, Func<Vector3> get, Action<Vector3> set) =>
            TweenManager.Create<Quaternion, Vector3, QuaternionOptions>(target, duration, () =>
            {
                var a = get();
                // With LocalAxisAdd this stub adds the end value straight onto the start Euler
                // angles and moves them linearly toward that sum, unlike DOTween, which turns the
                // object about its own local axes.
                var change = mode == RotateMode.LocalAxisAdd ? endValue
                    : new Vector3(DeltaAngle(a.x, endValue.x), DeltaAngle(a.y, endValue.y), DeltaAngle(a.z, endValue.z));
                return t => set(a + change * t);
            });

        /// The shortest turn from one angle to another, in (-180, 180].
        static float DeltaAngle(float from, float to)
        {
            float d = Mathf.Repeat(to - from, 360f);
            return d > 180f ? d - 360f : d;
        }

        /// Shakes the rotation through vibrato-per-second random offsets of up to strength degrees on each
        /// axis, alternating in sign and fading out, and ends back at the start rotation. Randomness (0-180)
        /// is how far each offset may fall short of the full strength.
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90, int vibrato = 10, float randomness = 90) =>
            TweenManager.Create<Quaternion, Vector3, QuaternionOptions>(target, duration, () =>
            {
                var a = target.localEulerAngles;
                int n = Math.Max(2, (int)(vibrato * duration));
                var points = new Vector3[n + 1];
                float spread = Mathf.Clamp(randomness, 0, 180) / 180f;
                for (int i = 1; i < n; i++)
                {
                    float size = strength * (n - i) / n * (i % 2 == 1 ? 1 : -1);
                    points[i] = new Vector3(Part(size, spread), Part(size, spread), Part(size, spread));
                }
                return t =>
                {
                    float f = t * n;
                    int i = Math.Min((int)f, n - 1);
                    target.localEulerAngles = a + Vector3.LerpUnclamped(points[i], points[i + 1], f - i);
                };
            });

        static float Part(float size, float spread) => size * (1 - spread * UnityEngine.Random.value);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Image target, Color endValue, float duration) =>
            TweenManager.Create<Color, Color, ColorOptions>(target, duration, () =>
            {
                var a = target.color;
                return t => target.color = Color.LerpUnclamped(a, endValue, t);
            });

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration) => Fade(target, endValue, duration);

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Text target, float endValue, float duration) => Fade(target, endValue, duration);

        /// Tweens the alpha alone: the colour's other channels keep whatever they hold.
        static TweenerCore<Color, Color, ColorOptions> Fade(Graphic target, float endValue, float duration) =>
            TweenManager.Create<Color, Color, ColorOptions>(target, duration, () =>
            {
                float a = target.color.a;
                return t => { var c = target.color; c.a = a + (endValue - a) * t; target.color = c; };
            });

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration) =>
            TweenManager.Create<float, float, FloatOptions>(target, duration, () =>
            {
                float a = target.alpha;
                return t => target.alpha = a + (endValue - a) * t;
            });

        /// Types the new text in, letter by letter.
        public static TweenerCore<string, string, StringOptions> DOText(this Text target, string endValue, float duration) =>
            TweenManager.Create<string, string, StringOptions>(target, duration, () =>
            {
                string b = endValue ?? "";
                return t => target.text = b.Substring(0, Math.Min(b.Length, (int)Math.Round(b.Length * Mathf.Clamp01(t))));
            });
    }
}
