// Stand-in for DOTween (DG.Tweening; the library can't be had here): tweens, sequences and their settings,
// advanced on UnityEngine.EngineLoop.Tick by Time.deltaTime, written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    // The game only imports this namespace; a namespace exists for another assembly only through a type in it.
    public struct FloatOptions
    {
    }
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();

    /// <summary>
    /// There are only two loop types here, while DOTween's LoopType also has Incremental, which
    /// adds the change again on each loop.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
        /// <summary>
        /// DOTween's Ease also has Flash, InFlash, OutFlash and InOutFlash, along with internal
        /// members, and this enum leaves them out.
        /// </summary>
        InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
    }

    public abstract class Tween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static int s_Frame;

        internal float duration, delay, elapsed, overshoot = 1.70158f;
        internal int loops = 1, lastLoop;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve curve;
        internal bool active = true, playing = true, started, complete, autoKill = true, relative;
        internal object target;
        internal Sequence parent;
        internal float seqStart;
        internal TweenCallback onStart, onComplete;

        internal Tween()
        {
            Sweep();
            s_Tweens.Add(this);
            EngineLoop.Tick -= Tick;
            EngineLoop.Tick += Tick;
        }

        internal float Full => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        internal abstract void Startup();

        internal abstract void Render(float loopTime);

        // EngineLoop.Reset puts the clock back to frame 0: tweens of the earlier run are dropped.
        static void Sweep()
        {
            if (Time.frameCount < s_Frame)
            {
                foreach (Tween t in s_Tweens) t.active = false;
                s_Tweens.Clear();
            }
            s_Frame = Time.frameCount;
        }

        static void Tick()
        {
            Sweep();
            float dt = Time.deltaTime;
            foreach (Tween t in s_Tweens.ToArray())
            {
                try
                {
                    if (t.target is UnityEngine.Object o && o == null) t.DoKill(false);
                    if (t.active && t.playing && t.parent == null) t.Goto(t.elapsed + dt);
                }
                catch (Exception e)
                {
                    t.DoKill(false);
                    Debug.LogException(e);
                }
            }
            s_Tweens.RemoveAll(t => !t.active || t.parent != null);
        }

        internal void Goto(float e)
        {
            elapsed = Math.Min(Math.Max(e, 0), Full);
            float p = elapsed - delay;
            if (p < 0 && !started) return;
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
            }
            p = Math.Max(p, 0);
            bool end = elapsed >= Full;
            int loop = end ? Math.Max(loops - 1, 0) : duration > 0 ? (int)(p / duration) : 0;
            if (loop > lastLoop) Render(loopType == LoopType.Yoyo && lastLoop % 2 == 1 ? 0 : duration);
            lastLoop = loop;
            float lt = end ? duration : p - loop * duration;
            Render(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - lt : lt);
            if (!end)
                complete = false;
            else if (!complete)
            {
                complete = true;
                playing = false;
                onComplete?.Invoke();
                if (autoKill && parent == null) DoKill(false);
            }
        }

        internal float Eased(float t)
        {
            if (t >= 1) return 1;
            if (curve != null) return curve.Evaluate(t);
            if (ease == Ease.Linear) return t;
            int k = (ease == Ease.Unset ? Ease.OutQuad : ease) - Ease.InSine;
            int fam = k / 3;
            switch (k % 3)
            {
                case 0: return In(fam, t);
                case 1: return 1 - In(fam, 1 - t);
                // InOutBack here mirrors the In curve at half time with the plain overshoot, while
                // DOTween multiplies the overshoot by 1.525 for InOutBack, so its swing is wider.
                default: return t < 0.5f ? In(fam, 2 * t) / 2 : 1 - In(fam, 2 - 2 * t) / 2;
            }
        }

        float In(int fam, float t)
        {
            switch (fam)
            {
                case 0: return 1 - MathF.Cos(t * MathF.PI / 2);
                case 1: case 2: case 3: case 4: return MathF.Pow(t, fam + 1);
                case 5: return t <= 0 ? 0 : MathF.Pow(2, 10 * t - 10);
                case 6: return 1 - MathF.Sqrt(1 - t * t);
                case 7: return t <= 0 ? 0 : -MathF.Pow(2, 10 * t - 10) * MathF.Sin((10 * t - 10.75f) * MathF.PI * 2 / 3);
                case 8: return t * t * ((overshoot + 1) * t - overshoot);
                default:
                    float u = 1 - t;
                    float o = u < 1 / 2.75f ? 7.5625f * u * u
                        : u < 2 / 2.75f ? 7.5625f * (u -= 1.5f / 2.75f) * u + 0.75f
                        : u < 2.5f / 2.75f ? 7.5625f * (u -= 2.25f / 2.75f) * u + 0.9375f
                        : 7.5625f * (u -= 2.625f / 2.75f) * u + 0.984375f;
                    return 1 - o;
            }
        }

        internal void Complete()
        {
            if (active && loops >= 0 && !complete) Goto(Full);
        }

        internal void DoKill(bool complete)
        {
            if (!active) return;
            if (complete) Complete();
            active = false;
        }

        internal void DoRewind(bool includeDelay)
        {
            playing = complete = false;
            elapsed = includeDelay ? 0 : delay;
            lastLoop = 0;
            if (started) Render(0);
        }

        internal static int KillTarget(object target, bool complete)
        {
            int n = 0;
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (t.active && t.parent == null && ReferenceEquals(t.target, target))
                {
                    t.DoKill(complete);
                    n++;
                }
            }
            return n;
        }
    }

    public class Tweener : Tween
    {
        Action m_Startup;
        Action<float> m_Set;

        internal override void Startup() => m_Startup();

        internal override void Render(float lt) => m_Set(Eased(duration > 0 ? lt / duration : 1));

        internal static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add = null)
        {
            Tweener t = new Tweener { duration = duration };
            T a = default(T), b = endValue;
            t.m_Startup = () =>
            {
                a = getter();
                // Only the float and Vector3 overloads of DOTween.To pass an add function.
                // SetRelative on an int or Color tween therefore calls a null delegate here, and
                // Tick catches the exception by killing the tween and logging it, where DOTween
                // would tween those types relatively.
                if (t.relative) b = add(a, endValue);
            };
            t.m_Set = f => setter(f == 1 ? b : lerp(a, b, f));
            return t;
        }
    }

    /// <summary>
    /// This Sequence offers only Append, Join and the two interval calls, while DOTween's Sequence
    /// also has Insert, Prepend and the callback insertions.
    /// </summary>
    public sealed class Sequence : Tween
    {
        readonly List<Tween> m_Items = new List<Tween>();
        float m_LastStart, m_LastTime;

        internal override void Startup()
        {
        }

        /// <summary>
        /// The sequence's own ease is never applied, because the loop time goes to the children
        /// unchanged. SetEase on a Sequence therefore does nothing here, unlike in DOTween, which
        /// eases the sequence's whole timeline.
        /// </summary>
        internal override void Render(float lt)
        {
            bool back = lt < m_LastTime;
            m_LastTime = lt;
            for (int i = 0; i < m_Items.Count; i++)
            {
                Tween t = m_Items[back ? m_Items.Count - 1 - i : i];
                t.Goto(lt - t.seqStart);
            }
        }

        internal Sequence Add(float at, Tween t)
        {
            t.parent = this;
            t.seqStart = m_LastStart = at;
            m_Items.Add(t);
            duration = Math.Max(duration, at + t.Full);
            return this;
        }

        public Sequence Append(Tween t) => Add(duration, t);

        public Sequence Join(Tween t) => Add(m_LastStart, t);

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence PrependInterval(float interval)
        {
            foreach (Tween t in m_Items) t.seqStart += interval;
            m_LastStart += interval;
            duration += interval;
            return this;
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => Tweener.Make(getter, setter, endValue, duration, (a, b, f) => a + (b - a) * f, (a, b) => a + b);

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
            => Tweener.Make(getter, setter, endValue, duration, (a, b, f) => (int)Math.Round(a + (b - a) * f));

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => Tweener.Make(getter, setter, endValue, duration, (a, b, f) => a + (b - a) * f, (a, b) => a + b);

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
            => Tweener.Make(getter, setter, endValue, duration, (a, b, f) => a + (b - a) * f);

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
            => To(() => startValue, setter, endValue, duration);

        public static Sequence Sequence() => new Sequence();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.ease = ease;
                t.curve = null;
            }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            if (t != null) t.overshoot = overshoot;
            return t.SetEase(ease);
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            if (t != null) t.curve = animCurve;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t != null && !t.started)
            {
                t.loops = loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.started) t.delay = delay;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            if (t != null) t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            if (t != null && !t.started) t.relative = true;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null) t.target = target;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onStart = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active) t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null) t.playing = false;
            return t;
        }

        public static void Kill(this Tween t, bool complete = false) => t?.DoKill(complete);

        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t != null && t.active) t.DoRewind(includeDelay);
        }

        public static void Restart(this Tween t, bool includeDelay, float changeDelayTo)
        {
            if (t == null || !t.active) return;
            if (changeDelayTo >= 0) t.delay = changeDelayTo;
            t.DoRewind(includeDelay);
            t.playing = true;
        }

        public static bool IsPlaying(this Tween t) => t != null && t.active && t.playing;
    }
}
