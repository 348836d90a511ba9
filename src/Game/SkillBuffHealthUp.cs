/*
 * Starts an affected character's health-up buff with BuffTime and Value after the base class
 * applies cast arguments.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffHealthUp : SkillBuffBase
    {
        protected override void HandleSkillAffect(CharacterBase character)
        {
            base.HandleSkillAffect(character);

            character.characterBuff.buffHealthUp.Start(BuffTime, Effect, Value);

        }
    }
}
