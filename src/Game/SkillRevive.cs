using UnityEngine;
using Game;

namespace Game
{
    /// <summary>
    /// 复活
    /// </summary>
    public class SkillRevive : SkillEffectBase
    {
        /// <summary>
        /// 效果生效时机
        /// </summary>
        public SkillAffectIndex AffectIndex;
        /// <summary>
        /// 是否复活敌人
        /// </summary>
        public bool AffectEnemy;

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += HandleSkillAffect;
        }

        protected void HandleSkillAffect(CharacterBase character)
        {
            // Living characters are skipped, so reviving twice has no effect. A character of
            // another team than the caster's is revived only with AffectEnemy set.
            if (!character.characterHealth.IsAlive
                && (AffectEnemy || character.characterHealth.Team == skillBase.skillInfo.User.characterHealth.Team))
            {
                // The suffix is appended on every revive, so a character revived several times
                // carries several copies.
                character.name = character.name + "revive";
                character.characterHealth.Revive(skillBase.skillInfo.User);
                // The team is switched after Revive, so a revived enemy fights for the caster's
                // team.
                character.characterHealth.Team = skillBase.skillInfo.User.characterHealth.Team;
            }
        }
    }
}
