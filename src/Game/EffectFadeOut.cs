/*
 * Once started, by AutoStart in Start or by StartFadeOut, sets the alpha of every live particle in
 * ParticleSystems from AlphaCurve each frame and destroys the whole GameObject once FadeOutTime
 * has passed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    public class EffectFadeOut : MonoBehaviour
    {
        public AnimationCurve AlphaCurve;
        public float FadeOutTime;
        public bool AutoStart;

        private float fadeTimer;
        private bool started;
        public List<ParticleSystem> ParticleSystems;

        void Start()
        {
            if (AutoStart)
            {
                started = true;
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (started)
            {
                fadeTimer += Time.deltaTime;

                foreach (var particleSystem in ParticleSystems)
                {
                    // The array is sized to the current count each frame, so SetParticles writes
                    // back exactly the particles just read.
                    ParticleSystem.Particle[] particles = new ParticleSystem.Particle[particleSystem.particleCount];
                    particleSystem.GetParticles(particles);
                    for (int i = 0; i < particles.Length; i++)
                    {
                        var origincolor = particles[i].color;
                        // Alpha is replaced, not multiplied, so each particle keeps its RGB but
                        // loses its own alpha. With FadeOutTime 2 and fadeTimer 0.5, the curve is
                        // read at 0.25.
                        particles[i].color = new Color(origincolor.r, origincolor.g, origincolor.b, AlphaCurve.Evaluate(fadeTimer / FadeOutTime));
                    }
                    particleSystem.SetParticles(particles, particles.Length);
                }

                //时间控制:淡出完结，销毁自己
                if (fadeTimer >= FadeOutTime)
                {
                    started = false;
                    Destroy(gameObject);
                }
            }
        }

        public void StartFadeOut()
        {
            // Calling this again mid-fade does not reset fadeTimer; the fade continues from where
            // it is.
            started = true;
        }
    }
}
