// Stand-in for the DOTween tween library (DG.Tweening): the tween types, the DOTween entry points and the
// manager that runs them. Tweens really run: the manager, registered once with UnityEngine.EngineLoop,
// advances every live tween by Time.deltaTime each frame, starting with the first frame after the one it
// was made in. A tweener takes its start value when it starts (for one in a sequence: when the sequence
// reaches it), sets the eased value through its setter each frame, and on its end sets the end value and
// fires onComplete; then it is killed. Sequences run their children on one timeline (Append after the last,
// Join beside it, Insert at a time) and fire AppendCallback when their time is reached. Loops: a count,
// or -1 for endless; Restart or Yoyo.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// The eases the game names. Unset (the value of a field nothing set) means the default ease, OutQuad.
    public enum Ease { Unset, Linear, InQuad, OutQuad, InCubic, OutCubic, InOutCubic, InOutQuart, InBack, OutBack, OutBounce }

    public enum LoopType { Restart, Yoyo }

    /// Fast: to the end angles by the shortest way. LocalAxisAdd: the end value is added to the start angles.
    public enum RotateMode { Fast, LocalAxisAdd }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal object target;
        internal float delay, delayLeft, duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool killed, started, complete, sequenced;
        internal int createdFrame = Time.frameCount;
        int curLoop;
        float curPos;

        /// The time one run takes inside a sequence: its delay and all its loops (an endless one counts once).
        internal float FullDuration => delay + duration * Math.Max(loops, 1);

        internal abstract void Startup();
        /// Shows the timeline of one loop moving from position `from` to position `to`.
        internal abstract void Render(float from, float to);
        /// Back to the start of a loop (the start values are kept).
        internal abstract void Rewind();

        bool Forward(int loop) => loopType == LoopType.Restart || loop % 2 == 0;

        /// Moves to `e` seconds after the delay: starts the tween if needed, runs through the loops passed,
        /// and completes it at its end (firing onComplete once).
        internal void Goto(float e)
        {
            if (!started) { started = true; Startup(); }
            bool done = duration <= 0 || loops > 0 && e >= duration * loops;
            int loop;
            float pos;
            if (duration <= 0) { loop = 0; pos = Math.Max(duration, 0); }
            else if (done) { loop = loops - 1; pos = duration; }
            else
            {
                loop = (int)Math.Floor(Math.Max(e, 0) / duration);
                pos = Math.Min(Math.Max(e - loop * duration, 0), duration);
            }
            if (!Forward(loop)) pos = duration - pos;
            while (curLoop < loop && !killed)
            {
                Render(curPos, Forward(curLoop) ? duration : 0);
                curLoop++;
                curPos = Forward(curLoop) ? 0 : duration;
                if (loopType == LoopType.Restart) Rewind();
            }
            if (killed) return;
            if (loop < curLoop) curLoop = loop;
            Render(curPos, pos);
            curPos = pos;
            if (killed) return;
            bool was = complete;
            complete = done;
            if (done && !was) Safe(onComplete);
        }

        /// Runs one frame of a top-level tween: its delay first, then its timeline. A finished tween is killed.
        internal void Advance(float dt)
        {
            if (delayLeft > 0)
            {
                delayLeft -= dt;
                if (delayLeft > 0) return;
                dt = -delayLeft;
                delayLeft = 0;
            }
            elapsed += dt;
            Goto(elapsed);
            if (complete) Kill(false);
        }

        internal void Reset()
        {
            curLoop = 0;
            curPos = 0;
            complete = false;
            Rewind();
        }

        internal void Kill(bool completeFirst)
        {
            if (killed) return;
            if (completeFirst && !complete)
            {
                if (loops < 0) loops = curLoop + 1;
                Goto(duration * loops);
            }
            killed = true;
            KillChildren();
        }

        internal virtual void KillChildren() { }

        internal void Restart(bool includeDelay, float changeDelayTo)
        {
            if (killed) return;
            if (changeDelayTo >= 0) delay = changeDelayTo;
            delayLeft = includeDelay ? delay : 0;
            elapsed = 0;
            if (started) Reset();
        }

        /// Runs a callback of game code: an exception is logged and the tween goes on.
        internal static void Safe(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public abstract class Tweener : Tween
    {
        internal Ease ease = Ease.Unset;
        internal Func<Action<float>> startup;
        Action<float> apply;

        internal override void Startup() => apply = startup();

        bool TargetGone => target is UnityEngine.Object o && o == null;

        internal override void Render(float from, float to)
        {
            if (TargetGone) throw new TargetGoneException();
            apply(EaseCurves.Evaluate(ease, duration <= 0 ? 1 : to / duration));
        }

        internal override void Rewind() { if (apply != null && !TargetGone) apply(EaseCurves.Evaluate(ease, 0)); }
    }

    public sealed class Sequence : Tween
    {
        sealed class Item { public float at; public Tween tween; public TweenCallback callback; public bool fired; }
        readonly List<Item> items = new List<Item>();
        float lastInsert;

        internal Sequence() { }

        internal Sequence Add(float at, Tween t, TweenCallback callback)
        {
            if (t != null)
            {
                if (t.killed || t.sequenced) return this;
                t.sequenced = true;
                if (t.loops < 0) t.loops = 1;
                lastInsert = at;
            }
            var item = new Item { at = at, tween = t, callback = callback };
            int i = items.Count;
            while (i > 0 && items[i - 1].at > at) i--;
            items.Insert(i, item);
            duration = Math.Max(duration, at + (t?.FullDuration ?? 0));
            return this;
        }

        internal float End => duration;
        internal float LastInsert => lastInsert;
        internal void Extend(float interval) { lastInsert = duration; duration += interval; }

        internal override void Startup() { }

        internal override void Render(float from, float to)
        {
            if (to >= from)
            {
                foreach (var it in items.ToArray())
                {
                    if (killed) return;
                    if (it.tween != null)
                    {
                        var t = it.tween;
                        // past its end (compared as the sequence's length was summed): exactly its end
                        if (to >= it.at + t.delay && !t.complete) t.Goto(to >= it.at + t.FullDuration ? t.FullDuration - t.delay : to - it.at - t.delay);
                    }
                    else if (to >= it.at && !it.fired) { it.fired = true; Safe(it.callback); }
                }
            }
            else
            {
                foreach (var it in items.AsEnumerable().Reverse().ToArray())
                {
                    if (killed) return;
                    if (it.tween != null)
                    {
                        if (from >= it.at && to <= it.at + it.tween.FullDuration) it.tween.Goto(Math.Max(to - it.at - it.tween.delay, 0));
                    }
                    else if (to < it.at && it.fired) { it.fired = false; Safe(it.callback); }
                }
            }
        }

        internal override void Rewind()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                var it = items[i];
                it.fired = false;
                it.tween?.Reset();
            }
        }

        internal override void KillChildren() { foreach (var it in items) it.tween?.Kill(false); }
    }

    /// A setter threw because its target was destroyed: the tween is dropped, as the library's safe mode does.
    sealed class TargetGoneException : Exception { }

    public static class DOTween
    {
        public static Sequence Sequence() => TweenManager.Add(new DG.Tweening.Sequence());

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            TweenManager.Create<float, float, FloatOptions>(null, duration, () =>
            {
                float a = getter();
                return t => setter(a + (endValue - a) * t);
            });

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            TweenManager.Create<int, int, NoOptions>(null, duration, () =>
            {
                int a = getter();
                return t => setter((int)Math.Round(a + (endValue - a) * (double)t));
            });

        /// Kills the top-level tweens whose target is that object (or that are that tween); returns how many.
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return 0;
            var hit = TweenManager.Live.Where(t => ReferenceEquals(t.target, targetOrId) || ReferenceEquals(t, targetOrId)).ToArray();
            foreach (var t in hit) t.Kill(complete);
            return hit.Length;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal TweenerCore() { }
    }

    /// Keeps the live top-level tweens and advances them once a frame.
    static class TweenManager
    {
        static readonly List<Tween> live = new List<Tween>();
        static bool registered;

        internal static IEnumerable<Tween> Live => live.Where(t => !t.killed && !t.sequenced);

        internal static T Add<T>(T t) where T : Tween
        {
            if (!registered) { registered = true; EngineLoop.AddUpdater(Update); EngineLoop.OnReset += live.Clear; }
            live.Add(t);
            return t;
        }

        /// A tweener whose startup reads the start value and returns the setter of the eased fraction.
        internal static TweenerCore<T1, T2, TP> Create<T1, T2, TP>(object target, float duration, Func<Action<float>> startup) where TP : struct =>
            Add(new TweenerCore<T1, T2, TP> { target = target, duration = duration, startup = startup });

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in live.ToArray())
            {
                if (t.killed || t.sequenced || t.createdFrame == Time.frameCount) continue;
                try { t.Advance(dt); }
                catch (TargetGoneException) { t.Kill(false); }
                catch (Exception e) { Debug.LogException(e); t.Kill(false); }
            }
            live.RemoveAll(t => t.killed || t.sequenced);
        }
    }
}

namespace DG.Tweening.Core.Easing
{
    /// The easing curves, as plain formulas of the fraction t (0 to 1).
    static class EaseCurves
    {
        const float Overshoot = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: { float u = t - 1; return u * u * u + 1; }
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
                case Ease.InOutQuart: return t < 0.5f ? 8 * t * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 4) / 2;
                case Ease.InBack: return t * t * ((Overshoot + 1) * t - Overshoot);
                case Ease.OutBack: { float u = t - 1; return u * u * ((Overshoot + 1) * u + Overshoot) + 1; }
                case Ease.OutBounce: return Bounce(t);
                default: return t * (2 - t); // OutQuad, the default
            }
        }

        static float Bounce(float t)
        {
            const float k = 7.5625f, d = 2.75f;
            if (t < 1 / d) return k * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
            t -= 2.625f / d;
            return k * t * t + 0.984375f;
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct NoOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
    public struct QuaternionOptions { }
    public struct StringOptions { }
}
