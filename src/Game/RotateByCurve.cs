/*
 * Spins an object in local space at angular speeds read from curves over TotalTime seconds, either
 * one curve on all three axes or one curve and scale per axis through XYZCurveScale. The rotation
 * recorded on enable is restored on disable. With Constantly the timer wraps to 0 after TotalTime
 * and the spin repeats; otherwise it stops.
 */
using UnityEngine;
using System;
using HeavyDutyInspector;


[Serializable]
public struct XYZCurveScale
{
    public AnimationCurve CurveX;
    public float ScaleX;
    public AnimationCurve CurveY;
    public float ScaleY;
    public AnimationCurve CurveZ;
    public float ScaleZ;

    /// <summary>
    /// Each axis is its curve at progress times its scale: a value of 0.5 with ScaleY 90 gives 45
    /// on Y.
    /// </summary>
    public Vector3 Evaluate(float progress)
    {
        return new Vector3(CurveX.Evaluate(progress) * ScaleX, CurveY.Evaluate(progress) * ScaleY, CurveZ.Evaluate(progress) * ScaleZ);
    }
}

namespace Game
{
    /// <summary>
    /// 让游戏对象按AnimationCurve的曲线进行旋转
    /// </summary>
    public class RotateByCurve : MonoBehaviour
    {
        public bool useOneForAll;

        [HideConditional("useOneForAll", true)]
        public AnimationCurve Curve;

        [HideConditional("useOneForAll", true)]
        public float Scale;
        [Tooltip("勾选UseOneForAll的时候XYZ是无效的")]
        public XYZCurveScale XYZ;

        public float TotalTime;
        public bool Constantly;//是否持续进行动画
        float usedTime;
        Quaternion originQua;

        void OnEnable()
        {
            usedTime = 0;
            originQua = transform.localRotation;
        }

        void OnDisable()
        {
            transform.localRotation = originQua;
        }

        // Update is called once per frame
        void Update()
        {
            if (useOneForAll)
            {
                if (usedTime < TotalTime)
                {
                    usedTime += Time.deltaTime;
                    Vector3 eulerAngles = Vector3.one * Curve.Evaluate(usedTime / TotalTime) * Scale;
                    // The curve gives degrees per second, so Scale 360 with a curve value of 1
                    // turns each axis once per second.
                    transform.Rotate(eulerAngles * Time.deltaTime,Space.Self);
                }
                else if(Constantly)
                {
                    usedTime = 0;
                }
            }
            else
            {
                if (usedTime < TotalTime)
                {
                    usedTime += Time.deltaTime;
                    transform.Rotate(XYZ.Evaluate(usedTime / TotalTime) * Time.deltaTime,Space.Self);
                }
                else if(Constantly)
                {
                    usedTime = 0;
                }
            }
        }
    }
}
