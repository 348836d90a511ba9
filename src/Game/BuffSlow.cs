/*
 * A timed buff started through BuffBaseWithEffect with an optional effect; Start returns whether
 * the base start succeeded.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 减速Buff 
    /// </summary>
    public class BuffSlow:BuffBaseWithEffect
    {
        public BuffSlow(CharacterBase c)
            :
            base(c)
        {
        }

        public bool Start(float time, BuffEffect effect, float slowPercentage)
        {
            if (base.Start(time, effect))
            {
                return true;
            }
            return false;
        }
    }
}
