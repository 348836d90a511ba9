/*
 * Fades particle systems by switching emission. Awake stores each system's emission rate. FadeOut
 * sets the rate to zero and stops the system, and FadeIn restores the stored rate and plays it
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class ParticleEmissionFade : FadeBase
    {
        /// <summary>
        /// Pairs a particle system with the emission rate it had when Awake ran.
        /// </summary>
        struct ParticalRecord
        {
            public ParticleSystem Particel;
            public float EmissionRate;
        }
        public List<ParticleSystem> Particles;

        private List<ParticalRecord> particalRecords;

        public void Awake()
        {
            particalRecords = new List<ParticalRecord>(Particles.Count);
            for (int i = 0; i < Particles.Count; ++i)
            {
                ParticalRecord record = new ParticalRecord();
                record.EmissionRate = Particles[i].emissionRate;
                record.Particel = Particles[i];
                particalRecords.Add(record);
            }
        }

        public override void FadeIn()
        {
            // Before Awake has built the records the list is null, and the call does nothing.
            if (particalRecords != null)
            {
                for (int i = 0; i < particalRecords.Count; ++i)
                {
                    particalRecords[i].Particel.emissionRate = particalRecords[i].EmissionRate;
                    particalRecords[i].Particel.Play();
                }
            }
        }

        public override void FadeOut()
        {
            if (particalRecords != null)
            {
                for (int i = 0; i < particalRecords.Count; ++i)
                {
                    particalRecords[i].Particel.emissionRate = 0;
                    // Stop with default arguments halts emission and lets existing particles
                    // finish.
                    particalRecords[i].Particel.Stop();
                }
            }
        }
    }
}
