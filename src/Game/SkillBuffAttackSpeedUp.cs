/*
 * Starts an affected character's attack speed buff with BuffTime and Value after the base class
 * applies cast arguments.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffAttackSpeedUp : SkillBuffBase
    {
        protected override void HandleSkillAffect(CharacterBase character)
        {
            base.HandleSkillAffect(character);

            character.characterBuff.buffAttackSpeedUp.Start(BuffTime, Effect, Value);
        }
    }
}
