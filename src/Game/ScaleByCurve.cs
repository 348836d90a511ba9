/*
 * For TotalTime seconds after each enable, sets the scale to the scale recorded on enable plus a
 * curve offset, one curve for all axes or one per axis through XYZ; the last value then stays
 * until disabling restores the recorded scale.
 */
using UnityEngine;
using HeavyDutyInspector;

namespace Game
{
    /// <summary>
    /// 让游戏对象按AnimationCurve曲线的变化缩放
    /// </summary>
    public class ScaleByCurve : MonoBehaviour
    {
        public bool useOneForAll;

        [HideConditional("useOneForAll", true)]
        public AnimationCurve Curve;

        [HideConditional("useOneForAll", true)]
        public float Scale;
        [Tooltip("勾选UseOneForAll的时候XYZ是无效的")]
        public XYZCurveScale XYZ;

        public float TotalTime;
        float usedTime;
        Vector3 originSca;
      
        void OnEnable()
        {
            usedTime = 0;
            originSca = transform.localScale;         
        }
        void OnDisable()
        {
            transform.localScale = originSca;
        }

        // Update is called once per frame
        void Update()
        {
            if (useOneForAll)
            {
                if (usedTime < TotalTime)
                {
                    usedTime += Time.deltaTime;
                    // The curve is added, not multiplied: original (1,1,1), curve 0.5 and Scale 2
                    // give (2,2,2).
                    Vector3 scale = originSca + Vector3.one * Curve.Evaluate(usedTime / TotalTime) * Scale;
                    transform.localScale = scale;
                }
            }
            else
            {
                if (usedTime < TotalTime)
                {
                    usedTime += Time.deltaTime;
                    Vector3 scale = originSca + XYZ.Evaluate(usedTime / TotalTime);
                    transform.localScale = scale;
                }
            }
        }
    }
}
