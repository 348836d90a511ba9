/*
 * A timed buff started through BuffBaseWithEffect with an optional effect; Start returns whether
 * the base start succeeded.
 */
using UnityEngine;

namespace Game
{
    public class BuffHealthUp:BuffBaseWithEffect
    {
        public BuffHealthUp(CharacterBase c)
            :
            base(c)
        {
            
        }

        public bool Start(float time, BuffEffect effect,float power)
        {
            if (base.Start(time, effect))
            {
                return true;
            }
            return false;
        }
    }
}
