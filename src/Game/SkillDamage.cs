/*
 * Deals damage to each character the skill affects at the chosen AffectIndex. The base amount
 * comes from Args when present, else from the Damage field. Normal attacks go through the crit
 * formula; other skills deal the base amount as is. A hit roll may then nudge the target, a crit
 * can show the hit effect, and Hurt applies the result.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 伤害效果
    /// </summary>
    public class SkillDamage : SkillEffectBase
    {
        /// <summary>
        /// 效果生效时机
        /// </summary>
        public SkillAffectIndex AffectIndex;
        /// <summary>
        /// 技能伤害
        /// </summary>
        public int Damage;
        /// <summary>
        /// 是否造成硬直
        /// </summary>
        public bool CauseHit = true;

        /// <summary>
        /// 暴击时显示特定的特效
        /// </summary>
        public bool ShowCritHitEffect;

        Vector3 knockBackDir;

        void Awake()
        {
            // Registers on the skill's handler for AffectIndex, so the damage runs each time that
            // point fires.
            skillBase.doSkillAffectDic[AffectIndex] += HandleSkillDamage;
        }

        protected virtual void HandleSkillDamage(CharacterBase character)
        {
            AffectDamage(character);
        }

        public void AffectDamage(CharacterBase character)
        {
            if (character.characterHealth.IsInvincible)
                return;
            int damage = 0;
            bool critFlag = false;
            bool hit = false;
            CharacterAttack attack = skillBase.skillInfo.User.characterAttack;
            int baseDamage = this.Damage;
            // A Damage entry in the skill's Args overrides the Damage field.
            if (skillBase.skillInfo.Args != null && skillBase.skillInfo.Args.Contains(SkillArgsType.Damage))
            {
                baseDamage = (int)skillBase.skillInfo.Args.GetArgs(SkillArgsType.Damage);
            }
            if (skillBase.skillInfo.IsNormalAttack)
            {
                if (!skillBase.skillInfo.IsRemoteAttack)
                {
                    // Melee reach is measured from the edge of the user's body and allowed 1.5
                    // times AttackRange. With range 2 and radius 0.5, a target 4 units away is 3.5
                    // out, beyond 3, so no damage is dealt.
                    float distance = Vector3.Distance(character.Position, skillBase.skillInfo.User.Position) - skillBase.skillInfo.User.characterHealth.BodyRadius;
                    if (distance > skillBase.skillInfo.User.characterAttack.AttackRange * 1.5f)
                        return;
                }
                damage = GameFormula.CaluateNormalAttackDamage(baseDamage,
                    attack.CritRate, attack.characterHealth.Level,
                    character.characterHealth.Level, out critFlag);
            }
            else
            {
                // Non-normal skills use the base amount directly and never crit.
                damage = baseDamage;
            }
            //计算命中
            if (CauseHit && character.characterHealth.RoleType != RoleType.DestructiveObject)
            {
                // The hit roll is skipped for destructive objects or when CauseHit is off, so hit
                // stays false for them.
                hit = GameFormula.CaluateHit(damage, character.characterHealth.MaxHP, character.characterHealth.HP, character.characterState.CurrentState(), character.characterHealth.BodyType);
                if (hit && skillBase.skillInfo.User != null)
                {
                    if (character.characterMove.CanMove
                        && !character.characterSkill.UsingSkill)
                    {
                        knockBackDir = character.Position - skillBase.skillInfo.User.Position;
                        knockBackDir = knockBackDir.normalized;
                        // Translate works in local space by default, so the world direction is
                        // converted first. A target that can move and is not using a skill is
                        // pushed 0.2 units away from the user.
                        knockBackDir = character.transform.InverseTransformDirection(knockBackDir);
                        character.transform.Translate(knockBackDir * 0.2f);
                    }
                }
            }
            if (critFlag && skillBase.UseHitEffect && ShowCritHitEffect)
            {
                Pool.SpawnEffect(skillBase.HitEffect.gameObject, character.CenterPosition, Quaternion.identity);
            }
            character.characterHealth.Hurt(skillBase.skillInfo.User, damage, hit, critFlag);
        }
    }
}
