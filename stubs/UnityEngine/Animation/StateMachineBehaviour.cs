// Stand-in for Unity's StateMachineBehaviour: a script attached to an animator state (one instance per state per Animator) that the Animator calls when the state is entered, on each later frame in it, and when it is left.
namespace UnityEngine
{
    public abstract class StateMachineBehaviour : Object
    {
        protected StateMachineBehaviour()
        {
        }

        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
