using UnityEngine;

/// <summary>
/// The radial blur of the game camera, centred on a target or a screen point: the curve gives its
/// strength over radialTime, and it switches off after disableTime.
/// </summary>
public class OBROBEXRadialBlur : MonoBehaviour
{
    public static OBROBEXRadialBlur ins;

    public float Strength;
    public Vector2 Center;
    private AnimationCurve curve;
    private float radialTime;
    private float disableTime;
    private Transform target;
    private float timer;

    void Awake()
    {
        ins = this;
    }

    public static void StartAnimation(AnimationCurve curve, float radialTime, float disableTime, Transform target, Vector2 screenPos)
    {
        if (ins == null)
        {
            return;
        }
        ins.curve = curve;
        ins.radialTime = radialTime;
        ins.disableTime = disableTime;
        ins.target = target;
        ins.Center = screenPos;
        ins.timer = 0;
    }

    void Update()
    {
        if (curve == null)
        {
            return;
        }
        timer += Time.deltaTime;
        if (target != null && Camera.main != null)
        {
            Center = Camera.main.WorldToViewportPoint(target.position);
        }
        Strength = curve.Evaluate(Mathf.Clamp01(timer / radialTime));
        if (timer >= disableTime)
        {
            curve = null;
            Strength = 0;
        }
    }
}
