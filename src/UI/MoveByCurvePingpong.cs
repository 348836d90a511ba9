/*
 * Moves a UI element sideways each frame by XCurve evaluated at timer/Time, and flips the
 * direction each time that ratio reaches 1. The curve value is added to the current position, so
 * it acts as a per-frame step, not an absolute offset. For example, with Time 2 and speed 1 the
 * direction flips about every 2 seconds.
 */
using UnityEngine;

namespace UI
{
    public class MoveByCurvePingpong : MonoBehaviour
    {
        public AnimationCurve XCurve;
        public AnimationCurve YCurve;
        public float speed;
        public float Time;

        private float timer;
        private float right = 1;
        void Update()
        {
            Vector3 newPos;
            var percentage = timer/Time;
            if (percentage >= 1)
            {
                percentage = 1;
                right *= -1;
                timer = 0;
            }
            else
            {
                // The timer advances by scaled frame time only while below Time. On reaching it,
                // that frame evaluates the curve at 1 with the new sign and the timer restarts
                // from 0.
                timer += UnityEngine.Time.deltaTime*speed;
            }
            newPos.x = XCurve.Evaluate(percentage)*right;
            newPos.y = 0;
            newPos.z = 0;

            var rectTran = transform.rectTransform();
            rectTran.localPosition = rectTran.localPosition + newPos;
        }
    }
}
