/*
 * A state with empty enter, exit and update steps whose transition check always returns Attack, so
 * the AI moves to Attack on the first update after entering it.
 */
namespace Game.AI
{
    public class FleeState : StateBase
    {
        public FleeState(AIBase ai):base(ai)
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
            return StateName.Attack;
        }
    }
}
