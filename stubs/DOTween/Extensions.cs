// Stand-in for the DOTween tween library: the setting, control and shortcut extension methods (Transform, Camera, UI) used by the game.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null) t.independent = isIndependentUpdate;
            return t;
        }

        /// <summary>
        /// The update type is ignored in this stub and only the independent flag is kept, unlike
        /// DOTween, which runs the tween in the chosen update loop.
        /// </summary>
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween
            => t.SetUpdate(isIndependentUpdate);

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t != null) { t.loops = loops < 0 ? -1 : loops == 0 ? 1 : loops; t.loopType = loopType; }
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null) t.delay = delay;
            return t;
        }

        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (t != null) t.relative = isRelative;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            if (t != null) t.autoKill = autoKillOnCompletion;
            return t;
        }

        /// <summary>
        /// The recyclable flag is ignored in this stub, unlike DOTween, which returns a recyclable
        /// tween to its pool for reuse once it is killed.
        /// </summary>
        public static T SetRecyclable<T>(this T t, bool recyclable) where T : Tween => t;

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onStepComplete = action;
            return t;
        }

        // Jumps the target to the end value now and tweens back to where it was.
        public static T From<T>(this T t) where T : Tweener
        {
            t?.SetFrom();
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && !t.killed) t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && !t.killed) t.playing = false;
            return t;
        }

        public static void Restart(this Tween t)
        {
            if (t == null || t.killed) return;
            t.Rewind();
            t.playing = true;
        }

        public static void Kill(this Tween t)
        {
            if (t != null) t.killed = true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
            => DOTween.MakeVector(target, () => target.position, x => target.position = x, endValue, duration);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
            => DOTween.MakeFloat(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
            => DOTween.MakeFloat(target, () => target.position.y, x => { Vector3 p = target.position; p.y = x; target.position = p; }, endValue, duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
            => DOTween.MakeVector(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration)
            => new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, () => target.rotation.eulerAngles,
                x => target.rotation = Quaternion.Euler(x.x, x.y, x.z), endValue, duration, DOTween.LerpV, DOTween.AddV)
            { pathEnd = DOTween.ShortestEuler };

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => DOTween.MakeVector(target, () => target.localScale, x => target.localScale = x, endValue, duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScale(this Component target, float endValue, float duration)
            => target.transform.DOScale(endValue, duration);

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
            => DOTween.MakeFloat(target, () => target.localScale.x, x => { Vector3 s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration);

        // Adds its offset over time, so several can move the same transform at once.
        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration)
        {
            Vector3 done = Vector3.zero;
            return DOTween.MakeVector(target, () => done, x => { target.position += x - done; done = x; }, byValue, duration);
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
            => DOTween.MakeFloat(target, () => target.orthographicSize, x => target.orthographicSize = x, endValue, duration);

        public static int DOKill(this Component target) => DOTween.KillTarget(target);
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => DOTween.MakeFloat(target, () => target.alpha, x => target.alpha = x, endValue, duration);

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
            => DOTween.MakeFloat(target, () => target.color.a, x => { Color c = target.color; c.a = x; target.color = c; }, endValue, duration);
    }
}
