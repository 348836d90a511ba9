/*
 * Freezes a character for the buff duration. It sets animator speed to 0, stops movement and sets
 * nav avoidance priority to 0. BuffStop puts back the saved animator speed. Boss.Update skips its
 * AI while buffFreeze.started is set.
 */
using UnityEngine;

namespace Game
{
    public class BuffFreeze : BuffBaseWithEffect
    {
        private float originSpeed;
        public BuffFreeze(CharacterBase c) :
            base(c)
        {
        }

        public bool Start(float time, BuffEffect effect)
        {
            if (base.Start(time, effect))
            {
                originSpeed = character.characterState.animator.speed;
                character.characterState.animator.speed = 0;
                character.characterMove.agent.avoidancePriority = 0;
                character.characterMove.Stop();
                return true;
            }
            return false;
        }

        public override void BuffStop()
        {
            base.BuffStop();
            character.characterState.animator.speed = originSpeed;
        }
    }
}
