/*
 * Starts an affected character's surrounding cure buff with BuffTime, Value, Interval, Range and
 * ChildBuffEffect, after the base class applies cast arguments.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffCureAround : SkillBuffBase
    {
        public float Interval;
        public float Range;
        public BuffEffect ChildBuffEffect;

        protected override void HandleSkillAffect(CharacterBase character)
        {
            base.HandleSkillAffect(character);

            character.characterBuff.buffCureAround.Start(BuffTime, Effect, Value, Interval, Range, ChildBuffEffect);

        }
    }
}
