using UnityEngine;

namespace Game.AI
{
    public class SearchState : StateBase
    {
        public SearchState(AIBase ai) : base(ai)
        { 
        
        }

        public override void OnStateEnter()
        {
            
        }

        public override void OnStateExit()
        {
            
        }

        /// <summary>
        /// Runs toward the target until it is in attack range.
        /// </summary>
        public override void OnStateUpdate(float deltaTime)
        {
            if(character.characterAttack.Target != null && !character.characterAttack.IsTargetOnAttackRange())
                character.characterState.ProcessEvent(FSM.Event.Run_To_Pos,character.characterAttack.Target.Position);
        }

        public override StateName GetTransitions()
        {
            HeroAI ai = parent as HeroAI;
            // An existing target is kept even when it is no longer the nearest. Only a null target
            // is refilled, from the nearest enemy or else the leader's target.
            if (character.characterAttack.Target == null)
            {
                //find nearest enemy
                character.characterAttack.Target = ai.nearestEnemy;
            }
            if (character.characterAttack.Target == null && characterMove.FollowTarget != null)
            {
                character.characterAttack.Target = characterMove.FollowTarget.characterAttack.Target;
            }
            if (character.characterAttack.Target == null)
            {
                return StateName.Idle;
            }

            if (character.characterAttack.IsTargetOnAttackRange())
                return StateName.Attack;
            else
                return StateName.Search;
        }
    }
}
