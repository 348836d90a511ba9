/*
 * Moves the object in local space along the straight line from StartPos to EndPos, advancing the
 * 0–1 fraction Pos each frame and wrapping it so the motion restarts from the opposite end.
 */
using UnityEngine;

public class CloudMove: MonoBehaviour
{
    public Vector3 StartPos;
    public Vector3 EndPos;
    [Range(0,1f)]
    public float Pos;
    public float LoopTime;
    [Range(-1, 1)]
    public int Direction = 1;

    void Update()
    {
        if (LoopTime <= 0f)
            return;

        // Unscaled time keeps the motion running while Time.timeScale is zero, and one full sweep
        // takes LoopTime seconds.
        Pos += Direction / LoopTime * Time.unscaledDeltaTime;
        if (Direction > 0 && Pos > 1f)
            Pos -= (int)Pos;
        else if (Direction < 0 && Pos < 0f)
        {
            // For an overshoot such as -0.2, truncation gives 0, so Pos stays -0.2 and the next
            // line wraps it to 0.8.
            Pos -= (int)Pos;
            Pos = 1 + Pos;
        }
        transform.localPosition = Vector3.Lerp(StartPos, EndPos, Pos);
    }
}
