/*
 * Raises AttackRate by a percentage for the buff duration and saves the original. Heroes copy the
 * new rate into their current weapon's FireRate; other role types instead scale the animator's
 * attackSpeed float. BuffStop restores values along the same split.
 */
using UnityEngine;


namespace Game
{
    public class BuffAttackSpeedUp:BuffBaseWithEffect
    {
        private float originAttackRate;
        private float originAnimatorSpeed;
        public BuffAttackSpeedUp(CharacterBase c)
            :
            base(c)
        {
        }

        public bool Start(float buffTime, BuffEffect effect, float upPercentage)
        {
            if (base.Start(buffTime,effect))
            {
                originAttackRate = character.characterAttack.AttackRate;
                // For example, AttackRate 2 with upPercentage 50 becomes 3.
                character.characterAttack.AttackRate = originAttackRate*(1 + upPercentage/100);
                if (character.characterHealth.RoleType == RoleType.Hero)
                {
                    character.characterWeapon.CurrentWeapon.FireRate = character.characterAttack.AttackRate;
                }
                else
                {
                    // The animator's old attackSpeed is kept so BuffStop can set it back for
                    // non-heroes.
                    originAnimatorSpeed = character.characterState.animator.GetFloat("attackSpeed");
                    character.characterState.animator.SetFloat("attackSpeed",originAnimatorSpeed*(1+upPercentage/100));
                }
                return true;
            }
            return false;
        }

        public override void BuffStop()
        {
            base.BuffStop();
            character.characterAttack.AttackRate = originAttackRate;
            if (character.characterHealth.RoleType == RoleType.Hero)
            {
                character.characterWeapon.CurrentWeapon.FireRate = character.characterAttack.AttackRate;
            }
            else
            {
                character.characterState.animator.SetFloat("attackSpeed", originAnimatorSpeed);
            }
        }
    }
}
