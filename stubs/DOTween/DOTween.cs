// Stand-in of the Unity asset DOTween: Transform shortcuts that tween with the frames. Plain replacement written from the program's callers.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad
    }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal Ease ease;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        // Moves the value on by dt; true once the duration has ended.
        internal bool Step(float dt)
        {
            elapsed = Math.Min(duration, elapsed + dt);
            float f = duration <= 0 ? 1 : elapsed / duration;
            apply(ease == Ease.OutQuad ? f * (2 - f) : f);
            return elapsed >= duration;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored in this stub; in DOTween, true rounds the tweened
        /// values to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = target.localPosition.y;
            return Start(target, duration, f =>
            {
                Vector3 p = target.localPosition;
                p.y = start + (endValue - start) * f;
                target.localPosition = p;
            });
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
        {
            float start = target.localScale.y;
            return Start(target, duration, f =>
            {
                Vector3 s = target.localScale;
                s.y = start + (endValue - start) * f;
                target.localScale = s;
            });
        }

        static TweenerCore<Vector3, Vector3, VectorOptions> Start(Transform target, float duration, Action<float> apply)
        {
            // With no SetEase call the tween runs linearly in this stub, while DOTween's default
            // ease is OutQuad.
            var tween = new TweenerCore<Vector3, Vector3, VectorOptions> { duration = duration, apply = apply };
            TweenDriver driver = target.GetComponent<TweenDriver>() ?? target.gameObject.AddComponent<TweenDriver>();
            driver.tweens.Add(tween);
            return tween;
        }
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
    }

    // Added to the tweened object; runs its tweens in Update, so they advance only while the object is active.
    internal class TweenDriver : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.Step(Time.deltaTime))
                {
                    tweens.Remove(t);
                    t.onComplete?.Invoke();
                }
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tween where TPlugOptions : struct
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions
    {
    }
}
