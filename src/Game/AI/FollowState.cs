/*
 * Keeps the character near its follow target by sending Run_To_Pos and Back_To_Idle events to the
 * character's state machine. It leaves for Attack or Search as soon as an enemy is perceived.
 */
using UnityEngine;

namespace Game.AI
{
    public class FollowState : StateBase
    {
        public FollowState(AIBase ai) : base(ai)
        {
            
        }

        public override void OnStateEnter()
        {
        }

        public override void OnStateExit()
        {
            // On the way out the character's own state machine is left idle; the event is sent
            // only if it is not idle already.
            if (!characterState.IsCurrentState(FSM.State.Idle))
                characterState.ProcessEvent(FSM.Event.Back_To_Idle);
        }

        public override void OnStateUpdate(float deltaTime)
        {
            //可以跟随玩家 也可以跟随某个特定单位
            //可能会变化 则只要能够跟随Character对象即可
            CharacterBase followTarget = characterMove.FollowTarget;
            if (followTarget != null && followTarget.characterHealth.IsAlive)
            {
                float dis = characterMove.FollowTargetDistance;
                // Beyond FollowDistance, a run to the target's current position is issued on every
                // update. Below MinFollowDistance the character is sent back to idle, and between
                // the two no event is sent.
                if (dis > characterMove.FollowDistance)
                {
                    characterState.ProcessEvent(FSM.Event.Run_To_Pos, followTarget.Position);
                }
                if (dis < character.characterMove.MinFollowDistance && !characterState.IsCurrentState(FSM.State.Idle))
                    characterState.ProcessEvent(FSM.Event.Back_To_Idle);
            }
        }

        public override StateName GetTransitions()
        {
            //攻击优先级最高
            HeroAI ai = parent as HeroAI;
            if (ai.nearestEnemy != null)
            {
                // The attack target is set here because IsTargetOnAttackRange checks it, and
                // Search then keeps it. This check never returns Idle.
                characterAttack.Target = ai.nearestEnemy;
                if (characterAttack.IsTargetOnAttackRange())
                    return StateName.Attack;
                else
                    return StateName.Search;
            }
            return StateName.Follow;
        }
    }
}
