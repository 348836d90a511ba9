/*
 * Moves a character on the navigation mesh in two ways. Move records a steering direction and puts
 * the state machine into Run, and RunUpdate then pushes the agent along MoveDir at the speed of
 * the current move state. RunToPos instead hands the agent a planned path to a point. The move
 * state is written by Move, the Set…State methods, Stop and OnRollEnd, and RunUpdate reads it to
 * pick the speed. Rolling starts a cooldown that Update counts down only while the game has
 * started.
 */
using UnityEngine;

namespace Game
{
    public class CharacterMove : CharacterBase
    {
        /// <summary>
        /// Reference speed for the animator's moveSpeed ratio; a RunSpeed of 6 against 5 gives 1.2.
        /// </summary>
        public float BaseRunSpeed = 5;
        public float RunSpeed = 5;
        public float WalkSpeed = 4;
        public float RotationSpeed = 5;
        public float RollSpeed = 7;

        public bool CanMove = true;
        public float MinFollowDistance = 5f;

        /// <summary>
        /// FollowTargetDistance and FollowDistance read this without a null check, so it must be
        /// set before either is used.
        /// </summary>
        [System.NonSerialized]
        public CharacterBase FollowTarget = null;
        [System.NonSerialized]
        public NavMeshAgent agent = null;
        [System.NonSerialized]
        public bool IsAutoRun = false;

        [System.NonSerialized]
        public Vector3 MoveDir = Vector3.zero;
        [System.NonSerialized]
        public Vector3 target = Vector3.zero;

        [SerializeField]
        MoveState moveState = MoveState.Stop;
        [SerializeField]
        float speed = 0;

        /// <summary>
        /// Reused buffer that CalculatePath fills in RunToPos.
        /// </summary>
        NavMeshPath path = null;
        /// <summary>
        /// Captured in Awake so that ResetWalkAbleLayer can undo any Add or RemoveWalkAbleLayer
        /// calls.
        /// </summary>
        int defaultAreaMask = 0;
                
        float rollCDTimer = 0;
        bool isRollCD = false;
        public float RollCD = 5;

        public bool IsRollCD
        {
            get { return isRollCD; }
        }

        /// <summary>
        /// Fraction of the roll cooldown still left, from 1 right after a roll to 0 when ready;
        /// with RollCD 5 and 2 seconds gone it is 0.6.
        /// </summary>
        public float RollCDPercentage
        {
            get
            {
                return rollCDTimer/RollCD;
            }
        }

        public float FollowTargetDistance
        {
            get 
            { 
				return Vector3.Distance(FollowTarget.Position, Position); 
			}
        }

		/// <summary>
		/// Half the follow target's attack range, e.g. 3 for a range of 6.
		/// </summary>
		public float FollowDistance
		{
			get
			{
				return FollowTarget.characterAttack.AttackRange/2;
			}
		}

        void Awake()
        {
            agent = GetComponent<NavMeshAgent>();
            path = new NavMeshPath();
            // 1 is the resting priority; it is 2 while moving and 0 on Stop or during a skill, and
            // a lower number ranks higher in agent avoidance.
            agent.avoidancePriority = 1;
            speed = RunSpeed;
            agent.speed = speed;
            // Areas 0, 1 and 2 are walkable, giving a mask of 7.
            agent.areaMask = (1 << 0) | (1 << 1) | (1 << 2);
            defaultAreaMask = agent.areaMask;
            MoveDir = transform.forward;
        }

        void Update()
        {
            if (!GameManager.GameStarted)
            {
                return;
            }
            if (isRollCD)
            {
                rollCDTimer -= Time.deltaTime;
                if (rollCDTimer < 0)
                {
                    isRollCD = false;
                    rollCDTimer = 0;
                }
            }
        }

        /// <summary>
        /// Steering input for one frame; the actual displacement happens later in RunUpdate.
        /// </summary>
        public void Move(Vector3 dir)
        {
            // While a skill that does not allow moving is active, the old direction is kept, but
            // the state changes below still run.
            if (characterSkill.UsingSkill == false || characterSkill.UsingMovingSkill)
            {
                MoveDir = dir;
            }
            IsAutoRun = false;
            if (moveState == MoveState.Stop)
            {
                moveState = MoveState.Running;
            }
            // Moving while attacking keeps the attack going as a moving shot at walking speed
            // instead of cancelling it.
            if (characterAttack.IsAttacking && characterState.IsCurrentState(FSM.State.Run) == false)
            {
                characterAttack.MovingShoot();
                moveState = MoveState.Walking;
            }
            if (characterState.IsCurrentState(FSM.State.Run) == false)
            {
                characterState.ProcessEvent(FSM.Event.Run, null);
            }

            // Turns toward MoveDir only when no aimed attack or standing skill controls facing.
            // The Lerp factor is RotationSpeed times frame time, so 5 × 0.02 closes 0.1 of the
            // remaining angle per frame.
            if (((characterAttack.Target == null || characterAttack.IsAttacking == false) && characterSkill.UsingSkill == false) || (characterSkill.UsingMovingSkill && characterAttack.Target == null) )
            {
                Quaternion targetRotation = Quaternion.LookRotation(MoveDir, Vector3.up);
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, RotationSpeed * Time.deltaTime);
            }
        }

        public void Roll()
        {
            characterMove.SetRollState();
        }

        public void Teleport(Vector3 pos)
        {
            gameObject.SetActive(false);
            transform.position = pos;
            gameObject.SetActive(true);
        }

        public void RunToPos(Vector3 pos)
        {
            if (!agent.isOnNavMesh)
            {
                Debug.LogWarning("[Game] " + name + " is not on nav mesh please check it");
                return;
            }
            IsAutoRun = true;

            target = pos;
            agent.avoidancePriority = 2;
            agent.destination = pos;
            // Drops the previous route before the new path is calculated and set.
            agent.ResetPath();

            // If no path reaches the point, the nearest mesh point within 10 units in any area
            // (-1) is tried instead; if that also fails, the agent is left with no path.
            if (agent.CalculatePath(target, path))
            {
                agent.SetPath(path);
            }
            else
            {
                NavMeshHit hit;
                if (NavMesh.SamplePosition(target, out hit, 10,-1))
                {
                    if (agent.CalculatePath(hit.position, path))
                    {
                        agent.SetPath(path);
                    }
                }
            }
			agent.Resume();
        }

		public void RunUpdate()
        {
            switch (moveState)
            {
                case MoveState.Running:
                    speed = RunSpeed;
                    break;
                case MoveState.Walking:
                    speed = WalkSpeed;
                    break;
                case MoveState.Rolling:
                    speed = RollSpeed;
                    break;
                case MoveState.Stop:
                    speed = 0;
                    break;
            }

            agent.avoidancePriority = 2;
            agent.speed = speed;

            if (characterHealth.IsAlive && agent.isOnNavMesh)
            {
                // The step is MoveDir scaled by speed and frame time, so MoveDir's length matters:
                // a unit MoveDir at speed 5 over 0.02 s moves 0.1 units. Dead characters and
                // agents off the mesh do not move.
                agent.Move(MoveDir * Time.deltaTime * speed);
            }
        }

        public void SetWalkState()
        {
            moveState = MoveState.Walking;
            speed = WalkSpeed;
            agent.speed = speed;
            // moveSpeed receives the RunSpeed/BaseRunSpeed ratio, e.g. 1 when both are 5.
            characterState.animator.SetFloat("moveSpeed", RunSpeed/BaseRunSpeed);
        }

        public void SetRunState()
        {
            moveState = MoveState.Running;
            speed = RunSpeed;
            agent.speed = speed;
            characterState.animator.SetFloat("moveSpeed", RunSpeed / BaseRunSpeed);
        }

        public void SetRollState()
        {
            moveState = MoveState.Rolling;
            speed = RollSpeed;
            FaceToMoveDir();
            agent.speed = speed;
            isRollCD = true;
            rollCDTimer = RollCD;
        }

        public void FaceToMoveDir()
        {
            // LookAt uses only the direction; normalizing afterwards makes RunUpdate's step
            // exactly speed times frame time.
            transform.LookAt(transform.position + MoveDir);
            MoveDir = MoveDir.normalized;
        }

        public void Stop()
        {
            moveState = MoveState.Stop;
            // With no agent, or a disabled one, only the move state changes.
            if(agent != null && agent.enabled)
            {
                agent.avoidancePriority = 0;
                agent.Stop();
                agent.ResetPath();
            }
        }

        public void Resume()
        {
            if (agent.enabled)
            {
                agent.Resume();
            }
        }

        public void DisableAgent()
        {
            if (agent != null)
            {
                agent.enabled = false;
            }
        }

        public void EnableAgent()
        {
            agent.enabled = true;
        }

        public void AddWalkAbleLayer(int layerIndex)
        {
            // Bit index of a navigation area; adding 4 to the default mask 7 gives 23.
            agent.areaMask = agent.areaMask | (1 << layerIndex);
        }

        public void RemoveWalkAbleLayer(int layerIndex)
        {
            int layerMask = 1 << layerIndex;
            // Removing index 1 from 23 gives 21.
            agent.areaMask = agent.areaMask & ~layerMask;
        }

        public void ResetWalkAbleLayer()
        {
            agent.areaMask = defaultAreaMask;
        }

        public void OnRollEnd()
        {
            // Stop makes RunUpdate use speed 0 after the roll ends.
            moveState = MoveState.Stop;
            characterState.ProcessEvent(FSM.Event.Back_To_Idle, null);
        }

		void OnDrawGizmos()
		{
            Gizmos.color = Color.yellow;
            // Editor-only 5-unit yellow line along the movement direction.
            Gizmos.DrawLine(transform.position, transform.position + MoveDir.normalized * 5);
        }
	}
}
