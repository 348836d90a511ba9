using UnityEngine;

namespace Game
{
    /// <summary>
    /// The full-screen colour flash of the game camera: StartAnim adds the gradient's colour to the
    /// screen over the given seconds.
    /// </summary>
    public class TELVOTECScreenColorAddHolder : MonoBehaviour
    {
        public static TELVOTECScreenColorAddHolder Ins;

        public Color AddColor = Color.clear;
        private Gradient gradient;
        private float duration;
        private float timer;

        void Awake()
        {
            Ins = this;
        }

        public void StartAnim(float seconds, Gradient color)
        {
            gradient = color;
            duration = seconds;
            timer = 0;
        }

        void Update()
        {
            if (gradient == null)
            {
                return;
            }
            timer += Time.deltaTime;
            AddColor = gradient.Evaluate(Mathf.Clamp01(timer / duration));
            if (timer >= duration)
            {
                gradient = null;
                AddColor = Color.clear;
            }
        }
    }
}
