/*
 * Builds the companion's state machine with Follow, Attack, Idle, Flee and Search states, starting
 * in Idle. It refreshes the enemy and ally results that those states read through their parent
 * field.
 */
using UnityEngine;
using System.Collections.Generic;
using GameClient;

namespace Game.AI
{
    /// <summary>
    /// Companion AI. Perception is refreshed by UpdatePerception, which must run before UpdateState
    /// so the states see current enemies.
    /// </summary>
    public class HeroAI : AIBase
    {
        /// <summary>
        /// Set by the last UpdatePerception call. The states treat null as no enemy in range.
        /// </summary>
        public CharacterBase nearestEnemy;
        public List<CharacterBase> nearEnemies;
        public CharacterBase nearestAlly;
        public List<CharacterBase> nearAllies;

        public HeroAI(CharacterBase character) : base(character)
        {
            FollowState followState = new FollowState(this);
            AttackState attackState = new AttackState(this);
            IdleState idleState = new IdleState(this);
            FleeState fleeState = new FleeState(this);
            SearchState searchState = new SearchState(this);

            this.StateDict.Add(StateName.Follow, followState);
            this.StateDict.Add(StateName.Attack, attackState);
            this.StateDict.Add(StateName.Idle, idleState);
            this.StateDict.Add(StateName.Flee, fleeState);
            this.StateDict.Add(StateName.Search, searchState);
            // Idle is assigned directly, so IdleState.OnStateEnter is not called for the first
            // state.
            CurrentState = idleState;
            CurrentStateName = StateName.Idle;
        }

        #region Get Perception
        public override void UpdatePerception()
        {
            // Each call replaces both lists and both nearest fields with fresh results from
            // CharacterManager.
            nearEnemies =  CharacterManager.FindNearestEnemyOnLockRange(character, out nearestEnemy);
            nearAllies = CharacterManager.FindNearestAllyOnLockRange(character, out nearestAlly);
        }
        #endregion

    }
}
