// Replacement for the DOTween library: transform tweens that advance with the engine's frames,
// eased out as the library does by default, and call their completion when they end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal float duration, elapsed;
        internal Action<float> apply;
        internal TweenCallback onComplete;
    }

    public static class TweenExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tweener
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localScale;
            return TweenRunner.Add(duration, t => target.localScale = Vector3.Lerp(from, Vector3.one * endValue, t));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.x;
            return TweenRunner.Add(duration, t => target.localPosition = new Vector3(from + (endValue - from) * t, target.localPosition.y, target.localPosition.z));
        }
    }

    /// <summary>The hidden behaviour that updates the running tweens each frame.</summary>
    public class TweenRunner : MonoBehaviour
    {
        private static TweenRunner s_instance;
        private readonly List<Tweener> m_tweens = new List<Tweener>();

        internal static Tweener Add(float duration, Action<float> apply)
        {
            if (s_instance == null)
                s_instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            var tween = new Tweener { duration = duration, apply = apply };
            s_instance.m_tweens.Add(tween);
            return tween;
        }

        private void Update()
        {
            // Each frame eases a tween with t*(2-t), so half its duration gives 0.75; unlike
            // DOTween, this stub offers no Kill, SetEase, delay or loops.
            foreach (Tweener tween in m_tweens.ToArray())
            {
                tween.elapsed += Time.deltaTime;
                float t = tween.duration > 0 ? Math.Min(1, tween.elapsed / tween.duration) : 1;
                tween.apply(t * (2 - t));
                if (t < 1)
                    continue;
                m_tweens.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }
}
