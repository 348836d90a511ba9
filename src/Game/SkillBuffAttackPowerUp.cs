/*
 * Starts an affected character's attack power buff with BuffTime and Value after the base class
 * applies cast arguments.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffAttackPowerUp : SkillBuffBase
    {
        protected override void HandleSkillAffect(CharacterBase character)
        {
            base.HandleSkillAffect(character);
            
            character.characterBuff.buffAttackPowerUp.Start(BuffTime, Effect, Value);
        }
    }
}
