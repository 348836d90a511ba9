/*
 * Starts the sprint buff with BuffTime and Value as set, without applying cast arguments.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffSprint : SkillBuffBase
    {
        protected override void HandleSkillAffect(CharacterBase character)
        {
            character.characterBuff.buffSprint.Start(BuffTime, Effect, Value);
        }
    }

}
