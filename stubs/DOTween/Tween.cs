// Stand-in for the DOTween tween library: the tween, tweener and sequence classes, with real timing, delay, loops and callbacks.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, InOutQuad, OutBounce }

    public enum LoopType { Restart, Yoyo }

    public enum UpdateType { Normal }

    public abstract class Tween
    {
        internal object target;
        internal bool independent, relative, autoKill = true, playing = true;
        internal bool killed, sequenced, started, completed;
        internal float delay, time;
        internal int loops = 1, stepsDone, gen;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete, onStepComplete;

        internal abstract float Duration { get; }
        internal float FullDuration => loops < 0 ? float.PositiveInfinity : delay + Duration * loops;
        internal bool TargetGone => target is UnityEngine.Object o && o == null;

        internal virtual void Startup() { }
        // Puts the tween in its state at time t of the given loop.
        internal abstract void Render(int loop, float t);
        internal abstract void RewindContent();

        // Moves to newTime (seconds since the start, delay included), firing step and completion callbacks.
        internal void Goto(float newTime)
        {
            if (killed || completed) return;
            if (TargetGone) { killed = true; return; }
            time = newTime;
            if (newTime < delay) return;
            if (!started) { started = true; Startup(); }
            int g = gen;
            float d = Duration, pos = newTime - delay;
            bool done = d <= 0 || (loops >= 0 && pos >= d * loops);
            int loop = done ? Math.Max(loops, 1) - 1 : (int)(pos / d);
            float t = done ? d : pos - loop * d;
            while (stepsDone < loop)
            {
                Render(stepsDone, d);
                if (killed || gen != g) return;
                stepsDone++;
                if (!Fire(onStepComplete, g)) return;
            }
            Render(loop, t);
            if (!done || killed || gen != g) return;
            completed = true;
            stepsDone++;
            if (Fire(onStepComplete, g)) Fire(onComplete, g);
        }

        internal void Rewind()
        {
            gen++;
            if (killed) return;
            if (started && !TargetGone) RewindContent();
            time = 0;
            stepsDone = 0;
            completed = false;
        }

        // Runs a callback; false when the callback killed or restarted this tween.
        internal bool Fire(TweenCallback callback, int g)
        {
            if (callback != null)
            {
                try { callback(); }
                catch (Exception e) { UnityEngine.Debug.LogError("DOTween callback error: " + e); }
            }
            return !killed && gen == g;
        }
    }

    public abstract class Tweener : Tween
    {
        internal abstract void SetFrom();
    }

    public sealed class Sequence : Tween
    {
        class Item { public float at; public Tween tween; public TweenCallback callback; public bool fired; }

        readonly List<Item> items = new List<Item>();
        float duration, lastAt;
        int curLoop;

        internal Sequence() { DOTween.Add(this); }

        internal override float Duration => duration;

        public Sequence Append(Tween t) => Insert(duration, t, true);

        public Sequence Join(Tween t) => Insert(lastAt, t, false);

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add(new Item { at = duration, callback = callback });
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            lastAt = duration;
            duration += interval;
            return this;
        }

        Sequence Insert(float at, Tween t, bool append)
        {
            if (t == null || t.killed || t.sequenced || t == this) return this;
            t.sequenced = true;
            if (append) lastAt = at;
            items.Add(new Item { at = at, tween = t });
            duration = Math.Max(duration, at + t.FullDuration);
            return this;
        }

        // Sequences loop in Restart fashion: a new loop rewinds the content and plays it again.
        internal override void Render(int loop, float t)
        {
            // A Yoyo loop type set on a sequence is ignored here, unlike DOTween, which plays
            // every other loop of a sequence backwards.
            if (loop != curLoop) { RewindContent(); curLoop = loop; }
            int g = gen;
            for (int i = 0; i < items.Count; i++)
            {
                Item it = items[i];
                if (t < it.at) continue;
                if (it.tween != null) it.tween.Goto(t - it.at);
                else if (!it.fired)
                {
                    it.fired = true;
                    if (!Fire(it.callback, g)) return;
                }
            }
        }

        internal override void RewindContent()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                items[i].tween?.Rewind();
                items[i].fired = false;
            }
            curLoop = 0;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    // T1 is the target's value type, T2 the tweened value (e.g. rotations are tweened as euler angles).
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal DOGetter<T2> getter;
        internal DOSetter<T2> setter;
        internal T2 startValue, endValue;
        internal float duration;
        internal Func<T2, T2, float, T2> lerp;
        internal Func<T2, T2, T2> add;
        internal Func<T2, T2, T2> pathEnd;
        internal bool isFrom;

        internal TweenerCore(object target, DOGetter<T2> getter, DOSetter<T2> setter, T2 endValue, float duration,
            Func<T2, T2, float, T2> lerp, Func<T2, T2, T2> add)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
            DOTween.Add(this);
        }

        internal override float Duration => duration;

        internal override void Startup()
        {
            if (isFrom) return;
            startValue = getter();
            if (relative) endValue = add(startValue, endValue);
            else if (pathEnd != null) endValue = pathEnd(startValue, endValue);
        }

        internal override void SetFrom()
        {
            if (started || TargetGone) return;
            T2 current = getter();
            startValue = relative ? add(current, endValue) : endValue;
            endValue = current;
            isFrom = started = true;
            setter(startValue);
        }

        internal override void Render(int loop, float t)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = duration - t;
            float e = duration > 0 ? DOTween.Evaluate(ease, t / duration) : 1f;
            setter(e >= 1f ? endValue : e <= 0f ? startValue : lerp(startValue, endValue, e));
        }

        internal override void RewindContent() => setter(startValue);
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct QuaternionOptions { }

    internal struct NoOptions { }
}
