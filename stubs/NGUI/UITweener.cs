// Stand-in for NGUI's tween components (UITweener and the TweenPosition, TweenCanvasGroupAlpha the
// game uses): each moves one value linearly from `from` to `to` over `duration` seconds of unscaled
// time, in its Update, once PlayForward has been called.
using UnityEngine;

/// <summary>The clock of a tween: its progress (0 at `from`, 1 at `to`) and whether it is playing.
/// Like any Update, it only advances while the component is enabled and its object active.</summary>
public abstract class UITweener : MonoBehaviour
{
    /// <summary>Seconds (unscaled) from `from` to `to`; 0 or less jumps straight to `to`.</summary>
    public float duration = 1f;

    float factor;
    bool playing;

    public bool isPlaying
    {
        get { return playing; }
    }

    /// <summary>Puts the value back to `from`; a tween that was playing goes on from there.</summary>
    public void ResetToBeginning()
    {
        factor = 0f;
        Sample(0f);
    }

    /// <summary>Plays from the current progress towards `to` and enables the component so its
    /// Update runs. A tween already at its end stays there.</summary>
    public void PlayForward()
    {
        playing = true;
        enabled = true;
        if (duration <= 0f)
            Finish();
        else
            Sample(factor);
    }

    void Update()
    {
        if (!playing)
            return;
        if (duration <= 0f)
        {
            Finish();
            return;
        }
        factor += RealTime.deltaTime / duration;
        if (factor >= 1f)
            Finish();
        else
            Sample(factor);
    }

    void Finish()
    {
        factor = 1f;
        playing = false;
        Sample(1f);
    }

    /// <summary>Sets the tweened value for a progress between 0 and 1.</summary>
    protected abstract void Sample(float t);
}

/// <summary>Tweens transform.localPosition.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float t)
    {
        transform.localPosition = Vector3.Lerp(from, to, t);
    }
}

/// <summary>Tweens the alpha of the CanvasGroup on the same object.</summary>
[RequireComponent(typeof(CanvasGroup))]
public class TweenCanvasGroupAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    CanvasGroup group;

    protected override void Sample(float t)
    {
        if (group == null)
            group = GetComponent<CanvasGroup>();
        if (group != null)
            group.alpha = Mathf.Lerp(from, to, t);
    }
}
