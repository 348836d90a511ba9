/*
 * Applies a skill effect to each character the skill's trigger reports entering, and can show a
 * body-type hit effect with its sound enabled. By default it despawns the skill afterwards. Unity
 * reports trigger contacts only when a rigidbody is involved, which the required Rigidbody
 * provides.
 */
using GameClient;
using UnityEngine;

namespace Game
{
    [RequireComponent(typeof(Rigidbody))]
    public class SkillAffectTrigger : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;
        public bool ShowHitEffect;
        public bool DespawnWhenHit = true;
        private void Awake()
        {
            skillBase.doSkillTriggerEnterCharacter += HandleSkillAffect;
        }

        private void HandleSkillAffect(CharacterBase target)
        {
            if (target != null && target.characterHealth.IsAlive )
            {
                skillBase.Affect(AffectIndex, target);
                //show hit effect
                if (skillBase.UseHitEffect && ShowHitEffect)
                {
					Transform effect = EffectSystem.Ins.ShowHitEffect(target.characterHealth.BodyType, target.CenterPosition);
					if (effect != null)
					{
						var sound = effect.GetComponent<AudioSource>();
						if (sound != null)
						{
							sound.enabled = true;
						}
					}
                }

            }

            // Despawning happens even when the target is missing or dead.
            if (DespawnWhenHit)
            {
                skillBase.Despawn();
            }
        }
    }
}
