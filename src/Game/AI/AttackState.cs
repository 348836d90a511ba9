/*
 * Drives combat movement while shooting. On entry it aims at the AI's nearest enemy, turns
 * auto-run off, returns the character's own state machine to idle and starts shooting. Each update
 * blends up to four pushes into one unit direction for characterMove.Move: toward the target when
 * out of range, away from it when too close, a timed sideways push while attacking, and toward the
 * follow target when too far from it. Each transition check re-aims at the nearest enemy and stays
 * in Attack while one exists.
 */
using System;
using UnityEngine;

namespace Game.AI
{
    public class AttackState : StateBase
    {
        HeroAI ai;
        bool isTurning;
        float timer = 0;
        float targetTimer = 0;

        /// <summary>
        /// A draw below 0.4 gives sign -1 and one above 0.6 gives sign 1. Anything between gives
        /// sign 0, which makes the strafe push point straight ahead.
        /// </summary>
        float turnLeftChance = 0.4f;
        float turnRightChance = 0.6f;
        float sign = 0f;

        float turnTime = 3f;

        public AttackState(AIBase ai) : base(ai)
        {

        }

        public override void OnStateEnter()
        {
            // ai is set here and read by GetTransitions. This works because UpdateState only asks
            // a state for transitions after it has been entered.
            ai = parent as HeroAI;
            characterAttack.Target = ai.nearestEnemy;
            characterMove.IsAutoRun = false;
            characterState.ProcessEvent(FSM.Event.Back_To_Idle);
            characterAttack.StartShoot();
        }

        public override void OnStateExit()
        {
            if (characterAttack.IsAttacking)
                characterAttack.StopShoot();
            
        }

        CharacterBase FindRandomEnemyNearby()
        {
            CharacterBase randomEnemy = null;
            if (ai.nearEnemies.Count > 0)
            {
                int randomIndex = UnityEngine.Random.Range(0, ai.nearEnemies.Count);
                randomEnemy = ai.nearEnemies[randomIndex];
            }
            return randomEnemy;
        }

        public override void OnStateUpdate(float deltaTime)
        {
            CharacterBase target = characterAttack.Target;
            Vector3 finalMoveVelocity = Vector3.zero;
            Vector3 backAwayForceVelocity = Vector3.zero;
            Vector3 attackDistanceForceVelocity = Vector3.zero;
            Vector3 coveredForceVelocity = Vector3.zero;
            Vector3 followTargetForceVelocity = Vector3.zero;
            if (target == null)
                return;
            if(characterMove.FollowTargetDistance > characterMove.FollowDistance)
            {
                // This push is not normalized, so its length is the full gap to the follow target.
                // At 10 units away it outweighs the unit-length pushes in the final sum.
                followTargetForceVelocity = characterMove.FollowTarget.Position - character.Position;
            }

            //NOT IN ATTACK RANGE
            if (!characterAttack.IsTargetOnAttackRange())
                attackDistanceForceVelocity = (target.Position - character.Position).normalized * 1.3f;

            float distance = Vector3.Distance(target.Position, character.Position);
            // With AttackRange 10, the character backs off while it is within 2 units of the
            // target.
            if (distance < characterAttack.AttackRange * 0.2)
            {
                backAwayForceVelocity = (character.Position - target.Position).normalized;
            }
            
            if (characterAttack.IsAttacking)
            {
                float turnChance = UnityEngine.Random.Range(0f, 1f);

                if (!isTurning)
                {
                    isTurning = true;
                    timer = 0f;
                    sign = 0f;
                    if(turnChance < turnLeftChance)
                    {
                        sign = -1f;
                    }
                    if(turnChance > turnRightChance)
                    {
                        sign = 1f;
                    }
                }

                if (isTurning)
                {
                    timer += deltaTime;
                    if (timer < turnTime)
                    {
                        // Rotating forward 90 degrees about the Y axis gives the right side for
                        // sign 1 and the left side for -1.
                        coveredForceVelocity = Quaternion.Euler(0, 90 * sign, 0) * character.transform.forward.normalized;
                    }
                    else
                    {
                        // After turnTime (3 s) the period ends, with no strafe push on that frame.
                        // The next attacking update draws a fresh direction.
                        isTurning = false;
                        timer = 0;
                    }
                }
            }
            // Only the direction of the sum is used. A zero sum normalizes to zero, so Move then
            // receives Vector3.zero.
            finalMoveVelocity = (attackDistanceForceVelocity + backAwayForceVelocity + coveredForceVelocity + followTargetForceVelocity).normalized;
            characterMove.Move(finalMoveVelocity);
        }

        public override StateName GetTransitions()
        {
            // The target is re-aimed at the nearest enemy on every check, so it can switch between
            // frames. No nearest enemy means Idle.
            character.characterAttack.Target = ai.nearestEnemy;
            if(character.characterAttack.Target == null)
            {
                return StateName.Idle;
            }

            if (character.characterAttack.Target != null)
            {
                return StateName.Attack;
            }
            return StateName.Idle;
        }
    }
}
