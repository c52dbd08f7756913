// Replacement for the DOTween tweening plug-in (DG.Tweening), with the tweens the game uses: DOFade
// of an Image, DOScale, DOPivotX, SetEase, OnComplete and sequences. Tweens advance with the stand-in
// engine's frames and call OnComplete at their end.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three eases exist in this stub; DOTween's Ease has many more, Linear among them.
    /// </summary>
    public enum Ease
    {
        OutQuad,
        OutBack,
        OutBounce,
    }

    public class Tween
    {
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal Action begin;
        internal Action<float> apply;
        private bool started;

        /// <summary>Moves on by dt; true once the tween has ended.</summary>
        internal virtual bool Advance(float dt)
        {
            if (!started)
            {
                started = true;
                begin();
            }
            elapsed += dt;
            float t = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
            apply(Evaluate(t));
            if (t < 1f) return false;
            onComplete?.Invoke();
            return true;
        }

        private float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.OutBack:
                    return 1f + 2.70158f * (float)Math.Pow(t - 1f, 3) + 1.70158f * (float)Math.Pow(t - 1f, 2);
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                    if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                    return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
                default:
                    return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween { }

    public class Sequence : Tween
    {
        internal readonly List<Tween> items = new List<Tween>();

        internal override bool Advance(float dt)
        {
            // Only one item advances per frame, and a finished item's leftover time is dropped, so
            // each appended tween starts on the frame after the previous one ends. DOTween places
            // sequence items on one timeline without that gap.
            if (items.Count > 0 && items[0].Advance(dt)) items.RemoveAt(0);
            if (items.Count > 0) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        public static Sequence Sequence() => Add(new Sequence());

        internal static T Add<T>(T t) where T : Tween
        {
            active.Add(t);
            return t;
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in active.ToList())
                if (t.Advance(dt)) active.Remove(t);
        }

        internal static void Clear() => active.Clear();

        /// <summary>A tween from the value at its start to end.</summary>
        internal static Tweener To(Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Tweener t = new Tweener { duration = duration };
            Vector3 from = Vector3.zero;
            t.begin = () => from = get();
            t.apply = k => set(from + (end - from) * k);
            return Add(t);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            DOTween.To(() => new Vector3(target.color.a, 0f), v =>
            {
                Color c = target.color;
                c.a = v.x;
                target.color = c;
            }, new Vector3(endValue, 0f), duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tweener DOPivotX(this RectTransform target, float endValue, float duration) =>
            DOTween.To(() => new Vector3(target.pivot.x, 0f), v => target.pivot.x = v.x, new Vector3(endValue, 0f), duration);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>The tween plays in the sequence, after those appended before it.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.active.Remove(t);
            s.items.Add(t);
            return s;
        }
    }
}
