/*
 * When the chosen affect point fires, pushes each affected character that can move a fixed
 * Distance straight away from the skill's user.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 受邀者击退
    /// </summary>
    public class SkillKickBack : SkillEffectBase
    {
        /// <summary>
        /// 效果生效时机
        /// </summary>
        public SkillAffectIndex AffectIndex;

        public float Distance;

        Vector3 knockBackDir;

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += HandleSkillAffect;
        }

        void HandleSkillAffect(CharacterBase character)
        {
            if (character.characterMove.CanMove)
            {
                knockBackDir = character.Position - skillBase.skillInfo.User.Position;
                knockBackDir = knockBackDir.normalized;
                // Translate moves in local space by default, so the world direction is converted
                // to the character's local axes first.
                knockBackDir = character.transform.InverseTransformDirection(knockBackDir);
                character.transform.Translate(knockBackDir * Distance);
            }
        }
    }
}
