/*
 * Subscribes its own handler in Awake. That handler runs the base class argument handling, then
 * starts the affected character's move speed buff with BuffTime and Value.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffMoveSpeedUp : SkillBuffBase
    {
        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += new SkillBase.OnSkillAffect(HandleSkillAffect);
        }

        public void HandleSkillAffect(CharacterBase character)
        {
            base.HandleSkillAffect(character);

            character.characterBuff.buffMoveSpeedUp.Start(BuffTime, Effect, Value);
        }
    }
}
