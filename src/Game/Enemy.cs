using static FSM;
using GameClient;
using UnityEngine;
using Event = FSM.Event;

namespace Game
{

    /// <summary>
    /// handle enemy's behaviours
    /// </summary>
    public class Enemy : CharacterBase
    {
        #region CORE_INTERFACE
        
        void Awake()
        {
            Init();
            characterHealth.OnDead += OnDead;
            characterHealth.OnRevive += OnRevive;
        }

        void Start()
        {
            // Registered in Start, after every Awake has run, so components set up in Init are
            // ready when CharacterManager sees it.
            CharacterManager.EnemySpawn(this);
        }

        void Update()
        {
            if (!GameManager.GameStarted)
            {
                // Before the game starts, enemies are held in idle and skip the AI.
                if (!characterState.IsCurrentState(State.Idle))
                {
                    characterState.ProcessEvent(Event.Back_To_Idle);
                }
                return;
            }

            //if buff freeze then return
            if (characterBuff.buffFreeze.started)
            {
                return;
            }

            //if a enemy shouldn't use ai to act
            //then just back to idle and do nothing
            if (!characterAttack.UseAi || !characterHealth.IsAlive)
            {
                if (!characterState.IsCurrentState(State.Idle))
                {
                    characterState.ProcessEvent(Event.Back_To_Idle);
                }
                return;
            }

            //target enemy might die or something that is destroyed
            //because other gunfire has hit the target and then player has to choose another 
            if (characterAttack.Target != null 
                && !characterAttack.Target.characterHealth.IsAlive)
            {
                characterAttack.Target = null;
                characterState.ProcessEvent(Event.Back_To_Idle);
            }

            CharacterBase _target = null;
            //to make a test easier, we dont assign a target to a enemy,
            //instead the target is randam, you can check CharacterManager.Heros to see how it works
            if (CharacterManager.Heros.Count > 0)
            {
                // A candidate hero is drawn every frame; the rates below decide whether it
                // replaces the current target.
                var index = Random.Range(0, CharacterManager.Heros.Count);
                _target = CharacterManager.Heros[index];
            }

            //seek a target
            if (_target != null)
            {
                //the rate that controls if change target or not
                float rate = 0f;
                if (characterAttack.Target == null)
                {
                    // A rate above 1 means an enemy without a target always takes the candidate.
                    rate = 2f;
                }
                else
                {
                    float dis = Vector3.Distance(_target.Position, this.Position);
                    if (dis > characterAttack.EnemyLockRange) 
                    {
                        // A far candidate rarely replaces a current target: about 5% per frame,
                        // versus 30% within lock range.
                        rate = 0.05f;
                    }
                    else
                    {
                        rate = 0.3f;
                    }
                }

                float r = Random.Range(0f, 1f);
                if (r <= rate)
                {
                    characterAttack.Target = _target;
                }

                if (characterAttack.IsTargetOnAttackRange())
                {
                    if (!characterState.IsCurrentState(State.Attack))
                    {
                        characterState.ProcessEvent(Event.Attack);
                    }
                }
                else if (!characterAttack.IsAttacking)
                {
                    //move to a target
                    characterState.ProcessEvent(Event.Run_To_Pos, characterAttack.Target.Position);
                }
            }
            
            //re-check if current state is attacking
            //and make sure enters atteck state if it reaches a target's attacking range
            if (characterState.IsCurrentState(State.Attack))
            {
                if (characterAttack.Target != null && !characterAttack.IsTargetOnAttackRange() && !characterAttack.IsAttacking)
                {
                    //needs to move to a position if we have a target but not in the range of attck
                    characterState.ProcessEvent(Event.Run_To_Pos, characterAttack.Target.Position);
                }
                if (characterAttack.Target == null && !characterState.IsCurrentState(State.Idle))
                {
                    characterState.ProcessEvent(Event.Back_To_Idle);
                }
            }
        }

        void OnDead(CharacterBase murderer)
        {
            // Clears the killer's target so it stops firing at this body.
            murderer.characterAttack.Target = null;
            characterMove.Stop();
            characterMove.DisableAgent();
            // Moving to the other team changes which side can shoot this character after death.
            characterHealth.Team = CharacterTeam.Team2;//make sure if the onwer can be shot or not
            CharacterManager.EnemyDead(this);
        }

        void OnRevive(CharacterBase saver)
        {
            characterMove.EnableAgent();
            // The reviver becomes the follow target once the agent is back on.
            characterMove.FollowTarget = saver;
        }
        #endregion
    }
}
