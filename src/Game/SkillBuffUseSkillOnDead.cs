/*
 * When the skill affects a character at AffectIndex, starts that character's use-skill-on-death
 * buff for BuffTime, handing it Skill and this cast's arguments.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffUseSkillOnDead : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;
        public float BuffTime;
        public SkillBase Skill;

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += new SkillBase.OnSkillAffect(HandleSkillAffect);
        }

        public void HandleSkillAffect(CharacterBase character)
        {
            character.characterBuff.buffUseSkillOnDead.Start(BuffTime, Skill, skillBase.skillInfo.Args);
        }
    }
}
