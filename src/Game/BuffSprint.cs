/*
 * Dashes the character forward on each buff update at speed units per second, with an optional
 * effect attached for the buff duration.
 */
using Game;
using UnityEngine;

namespace Game
{
    public class BuffSprint:BuffBaseWithEffect
    {
        private float speed;
        public BuffSprint(CharacterBase c)
            :
            base(c)
        {
        }

        public bool Start(float buffTime,BuffEffect effect,float speed)
        {
            if (base.Start(buffTime,effect))
            {
                this.speed = speed;
                return true;
            }
            return false;
        }

        protected override void BuffUpdate()
        {
            //向前冲刺
            character.transform.Translate(Vector3.forward*Time.deltaTime*speed);
        }
    }
}
