/*
 * Heals a character by a percentage of MaxHP every cureInterval seconds while the buff runs, with
 * the first heal on the first update after Start.
 */
using UnityEngine;

namespace Game
{
    public class BuffCureInterval:BuffBaseWithEffect
    {
        private float cureInterval;
        private float checkIntervaltimer;
        private float nextUpdateTime;
        private float power;
 
        public BuffCureInterval(CharacterBase c)
            :
            base(c)
        {
        }
        public bool Start(float time,BuffEffect effect,float power,float interval)
        {
            if (base.Start(time,effect))
            {
                this.power = power;
                cureInterval = interval;
                // The timer starts at Time.time and grows by frame time, so it stays on the same
                // clock as nextUpdateTime.
                checkIntervaltimer = Time.time;
                nextUpdateTime =  Time.time;
                return true;
            }
            return false;
        }

        protected override void BuffUpdate()
        {
            checkIntervaltimer +=Time.deltaTime;
            if (checkIntervaltimer>nextUpdateTime)
            {
                Cure();
                nextUpdateTime = checkIntervaltimer + cureInterval;
            }

        }

        protected void Cure()
        {
            // Rounded up: MaxHP 350 with power 5 gives ceil(17.5) = 18 HP.
            var cureHp = Mathf.CeilToInt(character.characterHealth.MaxHP*power/100);
            character.characterHealth.Cure(cureHp, false);
        }
    }
}
