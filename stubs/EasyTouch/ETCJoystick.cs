// Stand-in for EasyTouch Controls' ETCJoystick: the on-screen stick. Its first child is the thumb.
// Push and Release let the headless player hold and let go of it like a finger.
using System;
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : ETCBase
{
    [Serializable]
    public class OnMoveHandler : UnityEvent<Vector2>
    {
    }

    [Serializable]
    public class OnTouchUpHandler : UnityEvent
    {
    }

    /// <summary>Called with the stick's axis (length at most 1) on each frame it is held off centre.</summary>
    public OnMoveHandler onMove = new OnMoveHandler();

    /// <summary>Called when the finger lets go.</summary>
    public OnTouchUpHandler onTouchUp = new OnTouchUpHandler();

    Vector2 heldAxis;
    int pushFrame = -1;

    /// <summary>The axis held now: zero when not pushed.</summary>
    public Vector2 axis
    {
        get { return heldAxis; }
    }

    /// <summary>Puts the thumb back at the centre; the stick then reads zero and stops sending onMove.</summary>
    public void ResetThumbPosition()
    {
        heldAxis = Vector2.zero;
        Transform thumb = Thumb();
        if (thumb != null)
            thumb.localPosition = Vector3.zero;
    }

    /// <summary>Holds the stick at an axis (clamped to length 1): moves the thumb there and calls
    /// onMove now and then on each frame (Update) until Release or ResetThumbPosition. A zero axis
    /// holds the thumb at the centre without calling onMove.</summary>
    public void Push(Vector2 axis)
    {
        float length = Mathf.Sqrt(axis.sqrMagnitude);
        if (length > 1f)
            axis = axis / length;
        heldAxis = axis;
        Transform thumb = Thumb();
        if (thumb != null)
        {
            float range = ThumbRange();
            thumb.localPosition = new Vector3(axis.x * range, axis.y * range, 0f);
        }
        if (axis.sqrMagnitude > 0f)
        {
            pushFrame = Time.frameCount;
            onMove.Invoke(axis);
        }
    }

    /// <summary>Lets go of the stick: ResetThumbPosition, then onTouchUp.</summary>
    public void Release()
    {
        ResetThumbPosition();
        onTouchUp.Invoke();
    }

    void Update()
    {
        // A held finger reports every frame; a Push in this frame already has.
        if (heldAxis.sqrMagnitude > 0f && pushFrame != Time.frameCount)
            onMove.Invoke(heldAxis);
    }

    /// <summary>The first child, or null (also once the stick has been destroyed).</summary>
    Transform Thumb()
    {
        if (this == null)
            return null;
        return transform.childCount > 0 ? transform.GetChild(0) : null;
    }

    /// <summary>How far the thumb travels at full tilt: half the stick's width, or 1 off a canvas.</summary>
    float ThumbRange()
    {
        RectTransform rect = transform as RectTransform;
        return rect != null ? rect.sizeDelta.x * 0.5f : 1f;
    }
}
