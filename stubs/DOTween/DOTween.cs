// Stand-in for the DOTween tween library: the DOTween entry class, eases, and the hidden behaviour that advances all live tweens every frame.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent runner;

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => MakeFloat(null, getter, setter, endValue, duration);

        internal static Tweener MakeFloat(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => new TweenerCore<float, float, NoOptions>(target, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);

        internal static Tweener MakeVector(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => new TweenerCore<Vector3, Vector3, NoOptions>(target, getter, setter, endValue, duration, LerpV, AddV);

        internal static Vector3 LerpV(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        internal static Vector3 AddV(Vector3 a, Vector3 b) => a + b;

        // End angles reached by the shortest turn from the start, axis by axis.
        internal static Vector3 ShortestEuler(Vector3 s, Vector3 e)
            => new Vector3(s.x + Wrap(e.x - s.x), s.y + Wrap(e.y - s.y), s.z + Wrap(e.z - s.z));

        static float Wrap(float d)
        {
            d %= 360f;
            return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default:
                    return t * (2f - t);
            }
        }

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static int KillTarget(object target)
        {
            int n = 0;
            foreach (Tween t in tweens)
                if (!t.killed && !t.sequenced && ReferenceEquals(t.target, target)) { t.killed = true; n++; }
            return n;
        }

        // One frame: tweens made during it start on the next one.
        internal static void Step(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.TargetGone) t.killed = true;
                if (t.killed || t.sequenced || !t.playing || t.completed) continue;
                try { t.Goto(t.time + (t.independent ? unscaledDeltaTime : deltaTime)); }
                catch (Exception e) { UnityEngine.Debug.LogError("DOTween tween error, tween killed: " + e); t.killed = true; }
                if (t.completed && t.autoKill) t.killed = true;
            }
            tweens.RemoveAll(t => t.killed || t.sequenced);
        }
    }
}

namespace DG.Tweening.Core
{
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        void Update() => DOTween.Step(Time.deltaTime, Time.unscaledDeltaTime);
    }
}
