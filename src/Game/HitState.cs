/*
 * While in the hit animation state, adds frame time to the character's HitTimer and calls OnHitEnd
 * once it exceeds HitBackTime.
 */
using UnityEngine;

namespace Game
{
    public class HitState : StateMachineBehaviour
    {
        private CharacterBase character;
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            character = animator.GetComponent<CharacterBase>();
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            character.characterHealth.HitTimer += Time.deltaTime;
            if (character.characterHealth.HitTimer > character.characterHealth.HitBackTime)
            {
                character.characterHealth.OnHitEnd();
            }
        }
    }
}
