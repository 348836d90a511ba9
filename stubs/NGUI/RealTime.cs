// Stand-in for NGUI's RealTime: the frame time that ignores Time.timeScale.
using UnityEngine;

public static class RealTime
{
    /// <summary>The last frame's length in unscaled seconds (Time.unscaledDeltaTime).</summary>
    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
