// Stand-in for the tween asset (DG.Tweening). Tweens run in game time on the host's frames: each
// takes its start value when it starts (after its delay), ends exactly on its end value, then
// calls OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Unset eases out (quadratic); Linear keeps a steady pace.</summary>
    public enum Ease { Unset, Linear }
    public enum PathType { CatmullRom }
    public enum PathMode { Full3D }

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        readonly object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float delay, elapsed;
        Ease ease;
        TweenCallback onStart, onComplete;

        internal Tween(object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            running.Add(this);
        }

        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween OnStart(TweenCallback action) { onStart = action; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal static void Step(float deltaTime)
        {
            foreach (var tween in running.ToList().Where(running.Contains))
                tween.Advance(deltaTime);
        }

        /// <summary>Moves the tween on by deltaTime: it starts after its delay and completes at its end.</summary>
        void Advance(float deltaTime)
        {
            const float tolerance = 0.001f;
            elapsed += deltaTime;
            float t = elapsed - delay;
            if (t < -tolerance)
                return;
            if (apply == null)
            {
                apply = begin();
                onStart?.Invoke();
            }
            float k = t >= duration - tolerance ? 1 : Math.Max(0, t / duration);
            apply(ease == Ease.Linear ? k : k * (2 - k));
            if (k == 1)
            {
                running.Remove(this);
                onComplete?.Invoke();
            }
        }

        /// <summary>Stops the target's tweens where they are, or completes them at once.</summary>
        internal static void Kill(object target, bool complete)
        {
            foreach (var tween in running.Where(t => t.target == target).ToList())
            {
                if (complete)
                    tween.Advance(float.PositiveInfinity);
                else
                    running.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration) =>
            Path(target, duration, () => target.position, v => target.position = v, endValue);

        /// <summary>
        /// snapping is ignored here, whereas DOTween rounds the moved values to whole numbers when
        /// it is true.
        /// </summary>
        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Path(target, duration, () => target.localPosition, v => target.localPosition = v, endValue);

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) =>
            Path(target, duration, () => target.localScale, v => target.localScale = v, endValue);

        public static Tween DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(Vector3.one * endValue, duration);

        /// <summary>Through the waypoints in turn, from where the target is when the tween starts.</summary>
        public static Tween DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode) =>
            Path(target, duration, () => target.position, v => target.position = v, path);

        public static Tween DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode) =>
            Path(target, duration, () => target.localPosition, v => target.localPosition = v, path);

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration) =>
            Rotation(target, duration, () => target.rotation, q => target.rotation = q, endValue);

        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            Rotation(target, duration, () => target.localRotation, q => target.localRotation = q, endValue);

        /// <summary>Shakes along x and y, fading out, and ends where it began.</summary>
        public static Tween DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut) =>
            new Tween(target, duration, () =>
            {
                Vector3 start = target.position;
                // randomness, snapping and fadeOut are ignored, and the offset is a sine along the
                // x-y diagonal, whereas DOTween shakes in random directions.
                return k => target.position = start + new Vector3(1, 1, 0) * (strength * (1 - k) * (float)Math.Sin(k * vibrato * 2 * Math.PI));
            });

        /// <summary>Stops the target's tweens where they are, or at their end (with OnComplete) when complete.</summary>
        public static void DOKill(this Component target, bool complete = false) => Tween.Kill(target, complete);

        public static Tween DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            Float(target, duration, () => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue);

        public static Tween DOFade(this Image target, float endValue, float duration) =>
            Float(target, duration, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue);

        public static Tween DOFillAmount(this Image target, float endValue, float duration) =>
            Float(target, duration, () => target.fillAmount, f => target.fillAmount = f, endValue);

        /// <summary>
        /// The target moves in straight lines from point to point and spends equal time on each
        /// leg. PathType is never read, whereas DOTween's CatmullRom path curves through the
        /// waypoints.
        /// </summary>
        static Tween Path(object target, float duration, Func<Vector3> get, Action<Vector3> set, params Vector3[] path)
        {
            Vector3[] waypoints = (Vector3[])path.Clone();
            return new Tween(target, duration, () =>
            {
                Vector3[] points = waypoints.Prepend(get()).ToArray();
                return k =>
                {
                    float along = k * (points.Length - 1);
                    int i = Math.Min((int)along, points.Length - 2);
                    set(Vector3.Lerp(points[i], points[i + 1], along - i));
                };
            });
        }

        static Tween Rotation(object target, float duration, Func<Quaternion> get, Action<Quaternion> set, Vector3 endValue) =>
            new Tween(target, duration, () =>
            {
                Quaternion start = get(), end = Quaternion.Euler(endValue);
                return k => set(k < 1 ? Quaternion.Lerp(start, end, k) : end);
            });

        static Tween Float(object target, float duration, Func<float> get, Action<float> set, float endValue) =>
            new Tween(target, duration, () =>
            {
                float start = get();
                return k => set(k < 1 ? start + (endValue - start) * k : endValue);
            });
    }
}
