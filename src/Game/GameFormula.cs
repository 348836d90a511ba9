/*
 * Static combat math. It computes normal-attack damage with a random spread and level-scaled
 * critical hits, and a yes-or-no check that combines damage size, body type and current state.
 */
using UnityEngine;
using GameClient;
using System;

namespace Game
{
    public class GameFormula 
    {
        public static int CaluateNormalAttackDamage(float baseDamage,float baseCritRate, int heroLevel, int enemyLevel, out bool isCrit)
        {
            float floatingPoint = UnityEngine.Random.Range(-0.05f, 0.05f);
            float finalDamage = baseDamage * (1 + floatingPoint);
            float RandomCritical = UnityEngine.Random.Range(0f, 1f);
            isCrit = false;
            float finalCritRate = -1;
            if (heroLevel <= enemyLevel)
            {
                // finalCritRate is a percent. With base 5 and the enemy 2 levels higher, 1 + 5 ×
                // 0.95² ≈ 5.51, so about a 5.5% chance; with the hero 2 levels higher it is 1 + 5
                // + 2 = 8%.
                finalCritRate = 1 + baseCritRate * Mathf.Pow(0.95f, (enemyLevel - heroLevel));
            }
            else
            {
                finalCritRate = 1 + baseCritRate + (heroLevel - enemyLevel);
            }
            if (RandomCritical < (finalCritRate / 100))
            {
                isCrit = true;
                finalDamage = finalDamage * 2;
            }
            // A base of 100 varies within 95..105. A crit doubles that to 190..210, and the result
            // is floored to an int.
            return Mathf.FloorToInt(finalDamage);
        }

        public static bool CaluateHit(float damage,float maxHp,float currentHp,FSM.State currentState, GameClient.BodyType bodyType, bool isMagicDamage = false)
        {
            bool canHit = true;
            // Returns true only if damage is at least 20% of max HP (200 of 1000), the state is
            // not Skill, and the body-type rule allows it. Stone needs current HP between 20% and
            // 80% inclusive, and Soul needs magic damage.
            bool isBig = damage >= maxHp * 0.2;
            if (bodyType == GameClient.BodyType.Stone)
            {
                float hpPercentage = currentHp / maxHp * 100;
                if (hpPercentage > 80 || hpPercentage < 20)
                {
                    canHit = false;
                }
            }
            else if (bodyType == GameClient.BodyType.Soul)
            {
                if (!isMagicDamage)
                {
                    canHit = false;
                }
            }
            return canHit && isBig && currentState != FSM.State.Skill;
        }
    }
}
