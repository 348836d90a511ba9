/*
 * Fades particles out by overwriting their alpha each frame from FadeOutCurve, then deactivates
 * its own GameObject once FadeTime has elapsed. FadeIn cancels any fade and reactivates the
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class ParticleColorFade : FadeBase
    {
        public List<ParticleSystem> ParticleSystems;
        public AnimationCurve FadeOutCurve;
        public float FadeTime;

        private float timer;
        private bool fading;
        private bool fadeIn;
        private Color newColor;

        public override void FadeOut()
        {
            fading = true;
            fadeIn = false;
        }

        public override void FadeIn()
        {
            fading = false;
            timer = 0;
            gameObject.SetActive(true);
        }

        void Update()
        {
            if (fading)
            {
                timer += Time.deltaTime;
                foreach (var item in ParticleSystems)
                {
                    // The buffer is sized to the live particle count each frame, so every current
                    // particle is read and written back.
                    ParticleSystem.Particle[] particles = new ParticleSystem.Particle[item.particleCount];
                    item.GetParticles(particles);
                    for (int i = 0; i < particles.Length; i++)
                    {
                        Color particleColor = particles[i].color;
                        newColor.r = particleColor.r;
                        newColor.g = particleColor.g;
                        newColor.b = particleColor.b;
                        // Alpha comes from the curve, not from the particle: at timer 0.5 with
                        // FadeTime 2, every particle gets the curve value at 0.25, while its RGB
                        // is kept.
                        newColor.a = FadeOutCurve.Evaluate(timer / FadeTime);
                        particles[i].color = newColor;
                    }
                    item.SetParticles(particles, particles.Length);
                }

                if (timer >= FadeTime)
                {
                    fading = false;
                    gameObject.SetActive(false);
                    timer = 0;
                }
            }
        }
    }
}
