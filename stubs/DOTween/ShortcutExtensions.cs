// Stand-in for the DOTween plug-in: the DO* shortcuts the game calls on Transform and CanvasGroup.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>Tweens localScale to endValue over duration seconds.</summary>
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Start(new ValueTweener<Vector3>(target, () => target.localScale, v => target.localScale = v,
                endValue, duration, AddVector, LerpVector, null));
        }

        /// <summary>Tweens localPosition to endValue over duration seconds; snapping rounds to whole units.</summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Start(new ValueTweener<Vector3>(target, () => target.localPosition, v => target.localPosition = v,
                endValue, duration, AddVector, LerpVector, snapping ? SnapVector : null));
        }

        /// <summary>Tweens the group's alpha to endValue over duration seconds.</summary>
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Start(new ValueTweener<float>(target, () => target.alpha, v => target.alpha = v,
                endValue, duration, (a, b) => a + b, (a, b, t) => a + (b - a) * t, null));
        }

        static Tweener Start(Tweener tween)
        {
            TweenRunner.Add(tween);
            return tween;
        }

        static Vector3 AddVector(Vector3 a, Vector3 b)
        {
            return a + b;
        }

        static Vector3 LerpVector(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }

        static Vector3 SnapVector(Vector3 v)
        {
            return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
        }
    }
}
