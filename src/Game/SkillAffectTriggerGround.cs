/*
 * When the skill's trigger touches ground, applies the effect with no character target and can
 * then despawn the skill.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    public class SkillAffectTriggerGround : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;
        public bool DespawnOnTrigger;

        private void Awake()
        {
            skillBase.doSkillTriggerEnterGround += HandleSkillTriggerGround;
        }

        private void HandleSkillTriggerGround()
        {
            skillBase.Affect(AffectIndex);

            if (DespawnOnTrigger)
            {
                skillBase.Despawn();
            }
        }
    }
}
