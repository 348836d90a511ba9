/*
 * On enable, starts a radial blur animation through OBROBEXRadialBlur with the curve, durations,
 * follow target and screen position, at once or DelayTime seconds later when Delay is set.
 * OnEnable clears any pending wait, so each enable starts at most one animation.
 */
using UnityEngine;

public class ScreenRadialBlur : MonoBehaviour
{

    public bool Delay;
    [HeavyDutyInspector.Comment("动画曲线的值范围为(-0.3,0.3)")]
    public AnimationCurve AnimationCurve;
    [HeavyDutyInspector.HideConditional("Delay", true)]
    public float DelayTime;
    public float RadialTime;
    public float DisableTime;
    [HeavyDutyInspector.Comment("设置跟随Target,没有则为空")]
    public Transform Target;
    public Vector2 ScreenPos;

    bool delayStared;
    float delayTimer;
    void OnEnable()
    {
        delayStared = false; delayTimer = 0;
        StartEffect();
    }

    void StartEffect()
    {
        if (Delay)
            delayStared = true;
        else
            OBROBEXRadialBlur.StartAnimation(AnimationCurve,RadialTime,DisableTime, Target, ScreenPos);
    }

    // Update is called once per frame
    void Update()
    {
        if (delayStared)
        {
            delayTimer += Time.deltaTime;
            if (delayTimer >= DelayTime)
            {
                delayTimer = 0;
                // Clearing the flag stops the timer, so the animation starts once per wait.
                delayStared = false;
                OBROBEXRadialBlur.StartAnimation(AnimationCurve, RadialTime, DisableTime,Target,ScreenPos);
            }
        }
    }
}
