/*
 * Starts an affected character's surrounding attack speed buff, passing Range and ChildEffect
 * along with the BuffTime and Value set by the base class.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffAttackSpeedUpAround : SkillBuffBase
    {
        public float Range = 5;
        public BuffEffect ChildEffect;

        protected override void HandleSkillAffect(CharacterBase character)
        {
            base.HandleSkillAffect(character);

            character.characterBuff.buffAttackSpeedUpAround.Start(BuffTime, Effect, Value, Range, ChildEffect);

        }
    }
}
