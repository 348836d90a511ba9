using UnityEngine;

namespace Game
{
    public class SkillCure : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;
        public float CurePower;
        public bool Precentage = true;

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += new SkillBase.OnSkillAffect(HandleSkillAffect);
        }

        void HandleSkillAffect(CharacterBase character)
        {
            int cure = 0;
            float power = CurePower;

            if (skillBase.skillInfo.Args != null && skillBase.skillInfo.Args.Contains(SkillArgsType.Damage))
            {
                // The Damage argument is used as the cure power of this cast only; the pooled
                // component keeps its inspector CurePower for later casts.
                power = skillBase.skillInfo.Args.GetArgs(SkillArgsType.Damage);
            }

            if (Precentage)
            {
                // Percentage of max HP, rounded down. For example, MaxHP 850 and power 10 gives 85.
                cure = Mathf.FloorToInt(character.characterHealth.MaxHP * power / 100);
            }
            else
            {
                cure = Mathf.FloorToInt(power);
            }

            character.characterHealth.Cure(cure, false);

        }
    }
}
