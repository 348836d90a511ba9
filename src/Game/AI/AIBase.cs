/*
 * Runs a per-character finite state machine. A subclass registers StateBase objects in StateDict
 * by StateName and sets the starting state. Each UpdateState call then updates the current state
 * and switches when its transition check names a different state. States reach the shared
 * character through cached component fields and reach the AI through parent.
 */
using UnityEngine;
using System.Collections.Generic;
using GameClient;

namespace Game.AI
{
    public abstract class AIBase
    {
        public CharacterBase character;

        public StateName CurrentStateName;
        public StateBase CurrentState;
        /// <summary>
        /// Every name a state's GetTransitions can return must be registered here, or the indexer
        /// in UpdateState throws KeyNotFoundException.
        /// </summary>
        public Dictionary<StateName, StateBase> StateDict = new Dictionary<StateName, StateBase>();

        public AIBase(CharacterBase character)
        {
            this.character = character;
        }

        public abstract void UpdatePerception();

        /// <summary>
        /// Needs CurrentState and CurrentStateName to be set and to agree. Returning the current
        /// name causes no exit or re-enter. A new name runs the old state's exit before the new
        /// state's enter, so cleanup such as stopping a shot happens first.
        /// </summary>
        public virtual void UpdateState(float deltaTime)
        {
            CurrentState.OnStateUpdate(deltaTime);
            StateName nextState = CurrentState.GetTransitions();
            if (CurrentStateName != nextState)
            {
                StateBase nextStateBase = StateDict[nextState];
                Debug.Log("[HeroAI] State " + CurrentState + " Exit");
                CurrentState.OnStateExit();
                nextStateBase.OnStateEnter();
                CurrentState = nextStateBase;
                Debug.Log("[HeroAI] State " + CurrentState + " Enter");
                CurrentStateName = nextState;
            }
        }
    }

    public abstract class StateBase
    {
        protected AIBase parent;
        protected CharacterBase character;
        protected CharacterAttack characterAttack;
        protected CharacterState characterState;
        protected CharacterMove characterMove;
        protected CharacterHealth characterHealth;
        protected CharacterWeapon characterWeapon;
        protected CharacterSkill characterSkill;

        /// <summary>
        /// Component references are cached once here, so states must be built after ai.character
        /// and its components exist. AIBase's constructor assigns the character before a subclass
        /// constructor body runs.
        /// </summary>
        public StateBase(AIBase ai)
        {
            parent = ai;
            character = ai.character;
            characterAttack = ai.character.characterAttack;
            characterState = ai.character.characterState;
            characterMove = ai.character.characterMove;
            characterHealth = ai.character.characterHealth;
            characterWeapon = ai.character.characterWeapon;
            characterSkill = ai.character.characterSkill;
        }

        public abstract void OnStateEnter();
        public abstract void OnStateExit();
        public abstract void OnStateUpdate(float deltaTime);
        public abstract StateName GetTransitions();
    }
}
