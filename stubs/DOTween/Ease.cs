// Stand-in for the DOTween plug-in: the ease curves the game names (Ease) and their formulas.
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InQuad,
        OutQuad,
        InOutQuad,
        OutBack
    }

    internal static class EaseFunctions
    {
        const float BackOvershoot = 1.70158f;

        /// <summary>Maps the elapsed fraction t (0..1) to the eased position.</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InQuad:
                    return t * t;
                case Ease.OutQuad:
                    return t * (2f - t);
                case Ease.InOutQuad:
                    if (t < 0.5f)
                        return 2f * t * t;
                    float u = 2f - 2f * t;
                    return 1f - u * u * 0.5f;
                case Ease.OutBack:
                    float v = t - 1f;
                    return v * v * ((BackOvershoot + 1f) * v + BackOvershoot) + 1f;
                default:
                    throw new ArgumentOutOfRangeException("ease", ease, "Unsupported ease");
            }
        }
    }
}
