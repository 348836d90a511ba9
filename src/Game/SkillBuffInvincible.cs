/*
 * Starts the invincibility buff on an affected character for BuffTime, which cast arguments may
 * override.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffInvincible : SkillBuffBase
    {
        protected override void HandleSkillAffect(CharacterBase character)
        {
            base.HandleSkillAffect(character);

            character.characterBuff.buffInvincible.Start(BuffTime, Effect);

        }
    }

}
