/*
 * Keeps the character's IsAttacking flag in step with a looping attack animation: the character is
 * cached on entry, the flag is set near the start of each loop, cleared near its end, and cleared
 * again on exit.
 */
using UnityEngine;

namespace Game
{
    public class AttackState : StateMachineBehaviour
    {
        private CharacterBase character;
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            character = animator.GetComponent<CharacterBase>();
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // normalizedTime counts finished loops in its integer part, so modulo 1 gives the
            // position in the current loop, e.g. 2.97 becomes 0.97.
            float normalTime = stateInfo.normalizedTime % 1;
            if (normalTime > .95f)
            {
                character.characterAttack.IsAttacking = false;
            }
            if (normalTime < 0.1f)
            {
                character.characterAttack.IsAttacking = true;
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            character.characterAttack.IsAttacking = false;
        }
    }
}
