// Stand-in for the DOTween plug-in: the chained settings the game uses (SetEase, SetRelative, OnComplete).
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>Sets the ease curve (OutQuad when never set).</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        /// <summary>When relative, the end value is the start value plus the given one.</summary>
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            t.isRelative = isRelative;
            return t;
        }

        /// <summary>Sets the callback run once, after the exact end value has been set.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
