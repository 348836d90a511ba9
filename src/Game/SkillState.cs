/*
 * Calls the character's OnSkillEnd when the skill animation state is left; the character is looked
 * up on entry for use at exit.
 */
using UnityEngine;

namespace Game
{
    public class SkillState : StateMachineBehaviour
    {
        private CharacterBase character;
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            // The component is looked up as CharacterSkill, which derives from CharacterBase.
            character = animator.GetComponent<CharacterSkill>();
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);
            character.characterSkill.OnSkillEnd();
        }
    }
}
