/*
 * Waits until the follow target either fights or moves away. A follow target that is attacking and
 * has a target sends the AI to Search. A living follow target farther away than half its own
 * AttackRange sends it to Follow.
 */
using UnityEngine;

namespace Game.AI
{
    public class IdleState : StateBase
    {
        public IdleState(AIBase ai):base(ai)
        {
            
        }

        public override void OnStateEnter()
        {
        }

        public override void OnStateExit()
        {
        }

        public override void OnStateUpdate(float deltaTime)
        {
        }

        public override StateName GetTransitions()
        {
            //follow the player or the actual target
            CharacterBase followTarget = characterMove.FollowTarget;
            
            if (followTarget != null)
            {
                //优先追随攻击者
                if (followTarget.characterAttack.IsAttacking && followTarget.characterAttack.Target != null)
                {
                    return StateName.Search;
                }
                // For example, with the follow target's AttackRange at 8, Follow starts once the
                // distance exceeds 4.
                if (followTarget.characterHealth.IsAlive && characterMove.FollowTargetDistance > characterMove.FollowTarget.characterAttack.AttackRange / 2)
                    return StateName.Follow;
            }
            return StateName.Idle;
        }
    }
}
