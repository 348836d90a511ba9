/*
 * During a roll animation the character becomes invincible, gets a near-zero nav agent radius and
 * avoidance priority 0, and is moved each frame by RunUpdate. On exit OnRollEnd is called, the
 * saved radius and priority are restored, and invincibility is cleared.
 */
using UnityEngine;

namespace Game
{
    public class RollState : StateMachineBehaviour
    {
        private CharacterBase character;
        private float originRadius;
        private int originAvoidancePri;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            character = animator.GetComponent<CharacterBase>();
            // The agent's values are saved before being changed so OnStateExit can put them back.
            originRadius = character.characterMove.agent.radius;
            originAvoidancePri = character.characterMove.agent.avoidancePriority;
            character.characterMove.agent.avoidancePriority = 0;
            character.characterMove.agent.radius = 0.0001f;
            // Invincibility is set on entry and cleared on exit, so it spans exactly the time in
            // this state.
            character.characterHealth.IsInvincible = true;
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateUpdate(animator, stateInfo, layerIndex);
            character.characterMove.RunUpdate();
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);
            character.characterMove.OnRollEnd();
            character.characterMove.agent.radius = originRadius;
            character.characterMove.agent.avoidancePriority = originAvoidancePri;
            character.characterHealth.IsInvincible = false;
        }
    }
}
