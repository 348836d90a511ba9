/*
 * Starts an affected character's surrounding move speed buff, passing Range and ChildBuffEffect
 * along with the BuffTime and Value set by the base class.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffMoveSpeedUpAround : SkillBuffBase
    {
        public float Range = 5;
        public BuffEffect ChildBuffEffect;

        protected override void HandleSkillAffect(CharacterBase character)
        {
            base.HandleSkillAffect(character);

            character.characterBuff.buffMoveSpeedAround.Start(BuffTime, Effect, Value, Range, ChildBuffEffect);

        }
    }
}
