/*
 * Despawns the owning skill once it has stayed enabled longer than DelayTime seconds, and can
 * first spawn the skill's hit effect at its position.
 */
using UnityEngine;
namespace Game
{
    public class SkillAutoDespawn : SkillEffectBase
    {
        public float DelayTime;
        public bool DespawnWithEffect;

        float timer;


        void OnEnable()
        {
            timer = 0f;
        }

        void Update()
        {
            timer += Time.deltaTime;

            if (timer > DelayTime)
            {
                DespawnSkill();
            }
        }

        protected void DespawnSkill()
        {
            // Both flags must be on, and skillBase.HitEffect must then be assigned.
            if (DespawnWithEffect && skillBase.UseHitEffect)
            {
                Pool.SpawnEffect(skillBase.HitEffect.gameObject, transform.position, Quaternion.identity);
            }

            skillBase.Despawn(0f);
        }

    }
}
