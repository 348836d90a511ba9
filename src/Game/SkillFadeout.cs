/*
 * Switches a set of components, particle emitters, child objects and colliders on when enabled and
 * off through FadeOut. After fading out it can despawn the skill once a delay has passed.
 */
using UnityEngine;
using System.Collections;
using Game;
using HeavyDutyInspector;

namespace Game
{
    /// <summary>
    /// 淡出
    /// </summary>
    public class SkillFadeout : SkillEffectBase
    {
        public bool despawnAfterFade;
        /// <summary>
        /// This attribute applies to despawnDelay; the blank line does not detach it.
        /// </summary>
        [HeavyDutyInspector.HideConditional("despawnAfterFade", true)]

        public float despawnDelay;
        [HeavyDutyInspector.ComplexHeader("object to fade", HeavyDutyInspector.Style.Box, HeavyDutyInspector.Alignment.Center, ColorEnum.White, ColorEnum.Yellow)]
        public MonoBehaviour[] componentsToDisable; //scripts, colliders, etc..

        public ParticleSystem[] particleToDisEmit;
        public GameObject[] objectToDisable; //child objects
        public Collider[] colliderToDisable; //child objects

        void OnEnable()
        {
            // Enabling turns everything back on, so a reused object starts fully active.
            Fade(true);
        }

        public void FadeOut()
        {
            Fade(false);
        }

        void Fade(bool active)
        {
            // Each array must be assigned, since its Length is read without a null check.
            for (int i = 0, imax = componentsToDisable.Length; i < imax; ++i)
            {
                componentsToDisable[i].enabled = active;
            }
            for (int i = 0, imax = particleToDisEmit.Length; i < imax; ++i)
            {
                particleToDisEmit[i].enableEmission = active;
            }
            for (int i = 0, imax = objectToDisable.Length; i < imax; ++i)
            {
                objectToDisable[i].SetActive(active);
            }
            for (int i = 0, imax = colliderToDisable.Length; i < imax; ++i)
            {
                colliderToDisable[i].enabled = active;
            }

            // Only fading out schedules the despawn. The coroutine stops if this object is
            // deactivated before despawnDelay passes.
            if (despawnAfterFade && !active)
            {
                StartCoroutine(DespawnDelay());
            }
        }

        IEnumerator DespawnDelay()
        {
            yield return new WaitForSeconds(despawnDelay);
            skillBase.DespawnImmediately();
        }
    }
}
