// Stand-in for the DOTween plug-in: a tween (Tween, Tweener) with its ease, relative flag and completion callback.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>A running animation of one value. Created by the DO* shortcuts; advanced by the runner.</summary>
    public abstract class Tween
    {
        internal Ease easeType = Ease.OutQuad;
        internal bool isRelative;
        internal TweenCallback onComplete;
        internal float duration;
        internal float elapsed;
        internal bool started;

        internal Tween()
        {
        }

        /// <summary>False once the animated object has been destroyed.</summary>
        internal abstract bool TargetAlive { get; }

        /// <summary>Captures the start value (and the end value when relative).</summary>
        internal abstract void Startup();

        /// <summary>Sets the value at the given eased position (0 = start, 1 = end; may overshoot).</summary>
        internal abstract void Apply(float position);

        /// <summary>Sets the exact end value.</summary>
        internal abstract void ApplyEnd();

        /// <summary>Advances by dt seconds; returns true when the tween has reached its end.</summary>
        internal bool Advance(float dt)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            elapsed += dt;
            if (duration <= 0f || elapsed >= duration)
            {
                ApplyEnd();
                return true;
            }
            Apply(EaseFunctions.Evaluate(easeType, elapsed / duration));
            return false;
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener()
        {
        }
    }

    /// <summary>A tweener of one value of type T read and written through a getter and a setter.</summary>
    internal sealed class ValueTweener<T> : Tweener where T : struct
    {
        readonly UnityEngine.Object target;
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly T givenEnd;
        readonly Func<T, T, T> add;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T> snap;
        T startValue;
        T endValue;

        internal ValueTweener(UnityEngine.Object target, Func<T> getter, Action<T> setter, T endValue, float duration,
            Func<T, T, T> add, Func<T, T, float, T> lerp, Func<T, T> snap)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            givenEnd = endValue;
            this.duration = duration;
            this.add = add;
            this.lerp = lerp;
            this.snap = snap;
        }

        internal override bool TargetAlive
        {
            get { return target != null; }
        }

        internal override void Startup()
        {
            startValue = getter();
            endValue = isRelative ? add(startValue, givenEnd) : givenEnd;
        }

        internal override void Apply(float position)
        {
            T value = lerp(startValue, endValue, position);
            setter(snap == null ? value : snap(value));
        }

        internal override void ApplyEnd()
        {
            setter(endValue);
        }
    }
}
