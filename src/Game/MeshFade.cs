/*
 * Fades one float shader property on a list of renderers by scaling each renderer's starting value
 * with an animation curve. Awake records the starting values and OnEnable restores them. FadeIn
 * and FadeOut pick the curve and start Update, which applies it each frame until AnimationTime has
 * passed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class MeshFade : FadeBase
    {
        public AnimationCurve FadeInCurve;
        public AnimationCurve FadeOutCurve;
        public float AnimationTime = 1;
        public string AnimateShaderProperty;
        public List<Renderer> Renderers;
        public bool UseShareMaterials;

        private float timer;
        private List<float> originValues;
        private bool fading;
        private bool open;

        public void Awake()
        {
            originValues = new List<float>(Renderers.Count);
            for (int i = 0; i < Renderers.Count; ++i)
            {
                // Reading Renderer.material gives each renderer its own material instance, so the
                // recorded values and later writes stay per renderer.
                originValues.Add(Renderers[i].material.GetFloat(AnimateShaderProperty));
            }

        }


        void OnEnable()
        {
            timer = 0;
            fading = false;
            for (int i = 0; i < Renderers.Count; ++i)
            {
                Renderers[i].material.SetFloat(AnimateShaderProperty, originValues[i]);
            }
        }

        public override void FadeIn()
        {
            // The timer is not reset here, so switching direction mid-fade continues from the
            // elapsed time.
            fading = true;
            open = true;
        }

        public override void FadeOut()
        {
            fading = true;
            open = false;
        }

        void Update()
        {
            if (fading)
            {
                timer += Time.deltaTime;
                SetShaderValue();
                if (timer > AnimationTime)
                {
                    timer = 0;
                    fading = false;
                }
            }
        }

        private void SetShaderValue()
        {
            float value = 0;
            for (int i = 0; i < Renderers.Count; ++i)
            {
                if (open)
                {
                    // The curve acts as a multiplier of the recorded value: with an origin of 0.8,
                    // timer 0.5 and AnimationTime 1, a curve value of 0.5 gives 0.4.
                    value = originValues[i] * FadeInCurve.Evaluate(timer / AnimationTime);
                }
                else
                {
                    value = originValues[i] * FadeOutCurve.Evaluate(timer / AnimationTime);
                }
                Renderers[i].material.SetFloat(AnimateShaderProperty, value);
            }
        }
    }
}
