/*
 * Healing aura. On start it gives its own character a heal-over-time buff for the full duration.
 * Then, every interval seconds, it finds same-team characters within Range on the character layer.
 * Each of them gets a heal-over-time buff lasting one interval, with the same power and the
 * optional child effect.
 */
using UnityEngine;

namespace Game
{
    public class BuffCureAround:BuffBaseWithEffect
    {
        private float checkIntervalTimer;
        private float interval;
        private float nextUpdateTime;
        private float power;
        private BuffEffect childBuffEffect;
        public float Range;
        public BuffCureAround(CharacterBase c)
            :
            base(c)
        {
            
        }

        public bool Start(float time,BuffEffect effect,float power,float interval,float range,BuffEffect childBuffect = null)
        {
            if (base.Start(time,effect))
            {
                this.interval = interval;
                this.Range = range;
                // Starting both timers at Time.time makes the first BuffUpdate heal allies at
                // once, then every interval seconds after that.
                checkIntervalTimer = Time.time;
                nextUpdateTime = Time.time;
                this.power = power;
                character.characterBuff.buffCureInterval.Start(time, null,power,interval);
                this.childBuffEffect = childBuffect;
                return true;
            }
            return false;
        }

        protected override void BuffUpdate()
        {
            checkIntervalTimer +=Time.deltaTime;
            if (checkIntervalTimer>nextUpdateTime)
            {
                AffectAround();
                nextUpdateTime =checkIntervalTimer + interval;
            }
        }

        private void AffectAround()
        {
            var colliders = Physics.OverlapSphere(character.Position,Range,1<<LayerManager.Ins.CharacterLayer);
            foreach (var col in colliders)
            {
                var character = col.GetComponent<CharacterBase>();
                // Colliders without a CharacterBase, other teams, and the caster itself are
                // skipped.
                if (character!=null&&character.characterHealth.Team == this.character.characterHealth.Team &&character.transform!=this.character.transform)
                {
                    // The ally buff's duration equals its own tick interval, so each grant covers
                    // one interval of healing.
                    character.characterBuff.buffCureInterval.Start(interval, childBuffEffect, power, interval);
                }
            }
        }
    }
}
