/*
 * Attack speed aura. On start it gives its own character an attack speed buff for the full
 * duration with no effect. Then, once per interval (1 s), it finds same-team characters within
 * Range on the character layer. Each of them gets a one-interval attack speed buff with the same
 * power and the optional child effect.
 */
using Game;
using UnityEngine;

namespace Game
{
    public class BuffAttackSpeedUpAround:BuffBaseWithEffect
    {
        public float Range;
        private float interval = 1f;
        private float speedUpPower;
        private float nextUpdateTime;
        private float checkIntervalTimer;
        private BuffEffect childEffect;
        public BuffAttackSpeedUpAround(CharacterBase c) : base(c)
        {
        }

        public bool Start(float time, BuffEffect effect, float power,float range,BuffEffect childEffect = null)
        {
            if (base.Start(time,effect))
            {
                Range = range;
                speedUpPower = power;
                // Both timers start at Time.time, so the first BuffUpdate already exceeds
                // nextUpdateTime and allies are affected at once.
                checkIntervalTimer = Time.time;
                nextUpdateTime = checkIntervalTimer;
                character.characterBuff.buffAttackSpeedUp.Start(time, null, speedUpPower);
                this.childEffect = childEffect;
                return true;
            }
            return false;
        }

        protected override void BuffUpdate()
        {
           // checkIntervalTimer advances by frame time; started at 10, the first frame gives 10.02
           // > 10, allies are buffed, and nextUpdateTime becomes 11.02.
           checkIntervalTimer += Time.deltaTime;
            if (checkIntervalTimer>nextUpdateTime)
            {
                AffectAround();
                nextUpdateTime = checkIntervalTimer + interval;
            }
            
        }

        /// <summary>
        /// 对周围友军释放Buff
        /// </summary>
        private void AffectAround()
        {
            // The mask shifts 1 by the character layer index, so only colliders on that layer are
            // returned.
            var colliders = Physics.OverlapSphere(character.Position, Range, 1 << LayerManager.Ins.CharacterLayer);
            foreach (var col in colliders)
            {
                var character = col.GetComponent<CharacterBase>();
                // Colliders without a CharacterBase, other teams, and the caster itself (matched
                // by transform) are skipped.
                if (character!=null&&character.characterHealth.Team == this.character.characterHealth.Team&&character.transform!=this.character.transform)
                {
                    character.characterBuff.buffAttackSpeedUp.Start(interval, childEffect, speedUpPower);
                }
            }
        } 
    }
}
