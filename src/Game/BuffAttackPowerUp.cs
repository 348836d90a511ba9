/*
 * Raises a character's damage by a percentage for the buff duration. For a Hero, the current
 * weapon's Damage is scaled and ApplyArgs is called; for an Enemy, characterAttack.AttackPower is
 * scaled. BuffStop writes the saved value back along the same branch.
 */
using UnityEngine;

namespace Game
{
    public class BuffAttackPowerUp:BuffBaseWithEffect
    {
        private float originDamage;
        private Hero hero;
        private Enemy enemy;
        private float upPercentage;
        public BuffAttackPowerUp(CharacterBase c)
            :
            base(c)
        {
            
        }

        public bool Start(float time,BuffEffect buffect,float upPercentage)
        {
            if (base.Start(time,buffect))
            {
                this.upPercentage = upPercentage;
                hero = character.GetComponent<Hero>();
                // hero and enemy are looked up on each Start and reused by BuffStop to choose what
                // to restore.
                enemy = character.GetComponent<Enemy>();
                if (hero!=null)
                {
                    var weapon = character.characterWeapon.CurrentWeapon;
                    originDamage = weapon.Damage;
                    // Rounded up: Damage 25 with upPercentage 10 gives ceil(27.5) = 28.
                    weapon.Damage = Mathf.CeilToInt(originDamage * (1 + upPercentage / 100));
                    weapon.ApplyArgs();
                }
                if (enemy!=null)
                {
                    originDamage = enemy.characterAttack.AttackPower;
                    enemy.characterAttack.AttackPower =
                        Mathf.CeilToInt(originDamage*(1 + upPercentage/100));
                }
               
                return true;
            }
            return false;
        }

        public override void BuffStop()
        {
            base.BuffStop();
           if (hero!=null)
            {
                Weapon weapon = character.characterWeapon.CurrentWeapon;
                weapon.Damage = originDamage;
                weapon.ApplyArgs();
           }
            if (enemy!=null)
            {
                enemy.characterAttack.AttackPower = originDamage;
            }
        }
    }
}
