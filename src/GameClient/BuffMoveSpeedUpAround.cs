/*
 * Movement speed aura. On start it gives its own character a move speed buff for the full duration
 * with no effect. Then, once per updateInterval (1 s), it finds same-team characters within Range
 * on the character layer. Each of them gets a one-interval move speed buff with the same power and
 * the optional child effect.
 */
using Game;
using UnityEngine;

namespace GameClient
{
    public class BuffMoveSpeedUpAround:BuffBaseWithEffect
    { 
        public float Range;
        private float updateInterval = 1f;
        private float speedPower;
        private float nextUpdateTime;
        private float checkIntervaltimer;
        private BuffEffect childBuffEffect;
        public BuffMoveSpeedUpAround(CharacterBase c) : base(c)
        {
        }

        public bool Start(float time, BuffEffect effect, float power,float range, BuffEffect childBuffEffect = null)
        {
            if (base.Start(time,effect))
            {
                Range = range;
                // Both timers start at Time.time, so the first update affects allies at once;
                // later checks follow one interval after the previous, e.g. 10.02 then 11.02.
                nextUpdateTime = Time.time;
                checkIntervaltimer = nextUpdateTime;
                speedPower = power;
                character.characterBuff.buffMoveSpeedUp.Start(time, null, power);
                this.childBuffEffect = childBuffEffect;
                return true;
            }
            return false;
        }

        protected override void BuffUpdate()
        {
            checkIntervaltimer +=Time.deltaTime;
            if (checkIntervaltimer>nextUpdateTime)
            {
                AffectAround();
                nextUpdateTime = checkIntervaltimer + updateInterval;
            }
        }

        private void AffectAround()
        {
            var colliders = Physics.OverlapSphere(character.Position, Range, 1 << LayerManager.Ins.CharacterLayer);
            foreach (var col in colliders)
            {
                var character = col.GetComponent<CharacterBase>();
                // Colliders without a CharacterBase, other teams, and the caster itself (matched
                // by transform) are skipped.
                if (character != null && character.characterHealth.Team == this.character.characterHealth.Team && character.transform != this.character.transform)
                {
                    // Each ally buff lasts updateInterval, the same gap as between checks.
                    character.characterBuff.buffMoveSpeedUp.Start(updateInterval, childBuffEffect, speedPower);
                }
            }
        }
    }
}
