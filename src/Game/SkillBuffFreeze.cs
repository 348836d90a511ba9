/*
 * Starts the freeze buff on an affected character for BuffTime, which cast arguments may override.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffFreeze : SkillBuffBase
    {
        protected override void HandleSkillAffect(CharacterBase character)
        {
            base.HandleSkillAffect(character);

            character.characterBuff.buffFreeze.Start(BuffTime, Effect);

        }
    }

}
