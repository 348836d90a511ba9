/*
 * Uses DOTween to scale the transform to `end` on each enable and resets it to `start` on disable.
 */
using UnityEngine;
using DG.Tweening;

namespace UI
{
    public class ScaleAnimation : MonoBehaviour
    {
        public Vector3 start;
        public Vector3 end;

        public AnimationCurve Delay;

        public void OnEnable()
        {
           // The duration is the curve's key count, not its time span: a curve with 3 keys gives a
           // 3-second tween.
           transform.DOScale(end, (float)Delay.length);
        }

        public void OnDisable()
        {
            transform.localScale = start;
        }
    }
}
