using UnityEngine;

namespace Game
{
    /// <summary>
    /// The screen brightness effect of the game camera: StartAnim plays a curve of luminance over
    /// the given seconds (the screen darkens on death and lights up on revive).
    /// </summary>
    public class OBROBEXLuminanceHolder : MonoBehaviour
    {
        public static OBROBEXLuminanceHolder ins;

        public float Luminance = 1f;
        public bool Brighten;
        private AnimationCurve curve;
        private float duration;
        private float timer;

        void Awake()
        {
            ins = this;
        }

        public void StartAnim(AnimationCurve curve, float seconds, bool brighten)
        {
            this.curve = curve;
            duration = seconds;
            Brighten = brighten;
            timer = 0;
        }

        void Update()
        {
            if (curve == null)
            {
                return;
            }
            timer += Time.deltaTime;
            Luminance = curve.Evaluate(Mathf.Clamp01(timer / duration));
            if (timer >= duration)
            {
                curve = null;
            }
        }
    }
}
