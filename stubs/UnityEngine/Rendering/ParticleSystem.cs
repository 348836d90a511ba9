// Stand-in for Unity's ParticleSystem: no simulation (Play and Stop do nothing); it keeps its emission settings and the particles last given to SetParticles.
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public struct Particle
        {
            Color32 m_Color;

            public Color32 color
            {
                get { return m_Color; }
                set { m_Color = value; }
            }
        }

        sealed class Simulation
        {
            public Particle[] particles = new Particle[0];
        }

        // Serialized state; prefab JSON sets these by name.
        float m_EmissionRate = 10f;
        bool m_EnableEmission = true;

        // Runtime state; readonly so Instantiate does not copy it.
        readonly Simulation simulation = new Simulation();

        public float emissionRate
        {
            get { return m_EmissionRate; }
            set { m_EmissionRate = value; }
        }

        public bool enableEmission
        {
            get { return m_EnableEmission; }
            set { m_EnableEmission = value; }
        }

        /// <summary>The number of particles last stored by SetParticles (none are emitted here).</summary>
        public int particleCount
        {
            get { return simulation.particles.Length; }
        }

        public void Play()
        {
        }

        public void Stop()
        {
        }

        /// <summary>Copies the stored particles into the array; returns how many were copied.</summary>
        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, simulation.particles.Length);
            Array.Copy(simulation.particles, particles, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            int n = Math.Max(0, Math.Min(size, particles.Length));
            simulation.particles = new Particle[n];
            Array.Copy(particles, simulation.particles, n);
        }
    }
}
