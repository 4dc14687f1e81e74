// Stand-in for DOTween (DG.Tweening): tweens advance each frame by Time.deltaTime through the
// engine stand-in, with the standard ease formulas, loops, sequences, Kill and OnComplete, and the
// shortcut extensions the project calls. A tween whose target object was destroyed is killed.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        Linear,
        OutSine,
        InOutSine,
        OutQuad,
        InOutCubic,
        OutQuart,
        InOutCirc,
        OutBack,
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal object target;
        internal bool active = true;
        private bool started;

        internal abstract void Startup();
        internal abstract void Apply(float ratio);

        /// <summary>
        /// Kill takes no complete argument here, so a killed tween never jumps to its end or calls
        /// OnComplete, unlike DOTween's Kill(true).
        /// </summary>
        public void Kill() => active = false;

        /// <summary>Advances the tween; false once it has completed or was killed.</summary>
        internal bool Tick(float dt)
        {
            if (!active) return false;
            if (target is UnityEngine.Object o && o == null)
            {
                active = false;
                return false;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            elapsed += dt;
            if (loops >= 0 && elapsed >= duration * loops)
            {
                bool backwards = loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0;
                Apply(Evaluate(ease, backwards ? 0 : 1));
                active = false;
                onComplete?.Invoke();
                return false;
            }
            int loop = (int)(elapsed / duration);
            float t = (elapsed - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
            Apply(Evaluate(ease, t));
            return true;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return (float)(-(Math.Cos(Math.PI * t) - 1) / 2);
                case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
                case Ease.OutQuart: return 1 - (float)Math.Pow(1 - t, 4);
                case Ease.InOutCirc:
                    return t < 0.5f ? (float)(1 - Math.Sqrt(1 - Math.Pow(2 * t, 2))) / 2 : (float)(Math.Sqrt(1 - Math.Pow(-2 * t + 2, 2)) + 1) / 2;
                case Ease.OutBack:
                    {
                        const float c1 = 1.70158f;
                        return 1 + (c1 + 1) * (float)Math.Pow(t - 1, 3) + c1 * (float)Math.Pow(t - 1, 2);
                    }
                default: return t;
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly Action startup;
        private readonly Action<float> apply;

        internal Tweener(Action startup, Action<float> apply, float duration)
        {
            this.startup = startup;
            this.apply = apply;
            this.duration = duration;
        }

        internal override void Startup() => startup();
        internal override void Apply(float ratio) => apply(ratio);
    }

    /// <summary>Plays its appended tweens one after another.</summary>
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> items = new List<Tween>();
        private int current;
        private float itemsBefore;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal void Add(Tween tween)
        {
            DOTween.tweens.Remove(tween);
            items.Add(tween);
            // Only one loop of the appended tween counts toward the sequence's duration here,
            // while DOTween counts all its loops, so a looping tween inside a sequence is cut
            // short when the sequence ends.
            duration += tween.duration;
        }

        internal override void Startup() { }

        internal override void Apply(float ratio)
        {
            float position = ratio * duration;
            while (current < items.Count)
            {
                var item = items[current];
                float local = position - itemsBefore;
                if (item.Tick(local - item.elapsed)) return;
                itemsBefore += item.duration;
                current++;
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0;
            return Add(new Tweener(() => start = getter(), r => setter(start + (endValue - start) * r), duration));
        }

        public static Tweener To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration)
        {
            Vector4 start = default;
            return Add(new Tweener(() => start = getter(), r => setter(Vector4.Lerp(start, endValue, r)), duration));
        }

        internal static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = default;
            return Add(new Tweener(() => start = getter(), r => setter(Vector3.Lerp(start, endValue, r)), duration));
        }

        internal static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            Vector2 start = default;
            return Add(new Tweener(() => start = getter(), r => setter(Vector2.Lerp(start, endValue, r)), duration));
        }

        public static Sequence Sequence() => Add(new Sequence());

        private static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        internal static void Tick(float dt)
        {
            foreach (var tween in tweens.ToArray())
            {
                if (!tween.Tick(dt)) tweens.Remove(tween);
            }
        }

        internal static void Clear() => tweens.Clear();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(t);
            return s;
        }

        /// <summary>
        /// Does nothing here, since every tween runs from creation; DOTween's Play also resumes a
        /// paused tween, and this stub has no pausing.
        /// </summary>
        public static T Play<T>(this T t) where T : Tween => t;
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => DOTween.To(() => target.localScale, x => target.localScale = x, new Vector3(endValue, endValue, endValue), duration).SetTarget(target);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration).SetTarget(target);

        public static Tweener DOFade(this TMP_Text target, float endValue, float duration)
            => DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration).SetTarget(target);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
            => DOTween.To(() => target.sizeDelta, x => target.sizeDelta = x, endValue, duration).SetTarget(target);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
            => DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration).SetTarget(target);
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Only the namespace is used.</summary>
    public static class Namespace { }
}

namespace DG.Tweening.Core.Easing
{
    /// <summary>Only the namespace is used.</summary>
    public static class Namespace { }
}

namespace DG.Tweening.Plugins
{
    /// <summary>Only the namespace is used.</summary>
    public static class Namespace { }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>Only the namespace is used.</summary>
    public static class Namespace { }
}
