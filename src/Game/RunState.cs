/*
 * While in the run animation state, calls the character's RunUpdate each frame unless its move
 * component is auto-running; the character is cached on entry.
 */
using UnityEngine;

namespace Game
{
    public class RunState : StateMachineBehaviour
    {
        private CharacterBase character;
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            character = animator.gameObject.GetComponent<CharacterBase>();
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateUpdate(animator, stateInfo, layerIndex);
            if (!character.characterMove.IsAutoRun)
            {
                character.characterMove.RunUpdate();
            }
        }
    }
}
