/*
 * Drives a character's animation from its state machine. Awake subscribes an enter and a leave
 * handler for each FSM state, then rebuilds the Animator's controller as an override so the
 * inspector clip lists fill named slots. Other components push events through ProcessEvent, and
 * the handlers set Animator parameters or play states and call into the movement, attack, health
 * and audio components. Update copies the current state and animator speed into public fields. For
 * a hero that is attacking, running and has a target, it also steers the angle and direction blend
 * values. The animator must be resolved before the override controller is built, and Awake does
 * this in that order.
 */
using System.Collections.Generic;
using static FSM;
using UnityEngine;
using Event = FSM.Event;

namespace Game
{
    /// <summary>
    /// handle character state logic 
    /// </summary>
    public class CharacterState : CharacterBase
    {
        #region ANIMATION_CLIP

        /// <summary>
        /// Each list feeds override slots. Only index 0 of the directional, run, shoot, stand and
        /// reload lists is bound at build time; CharacterWeapon later rebinds other entries by
        /// index.
        /// </summary>
        public List<AnimationClip> IdleClips;

        public List<AnimationClip> StandClips;

        public List<AnimationClip> ShootClips;

        public List<AnimationClip> RunClips;

        public List<AnimationClip> ReloadClips;

        public List<AnimationClip> SkillClips;

        public List<AnimationClip> AttackClips;

        public List<AnimationClip> WalkForwardClips;

        public List<AnimationClip> WalkBackClips;

        public List<AnimationClip> WalkLeftClips;

        public List<AnimationClip> WalkRightClips;

        public AnimationClip HitClip;

        public AnimationClip DeadClip;

        public AnimationClip FlyClip;

        public AnimationClip RollClip;

        public AnimationClip SpawnClip;

        public AnimationClip ReviveClip;

        #endregion

        /// <summary>
        /// character's state machine
        /// </summary>
        public State _CurrentState;

        /// <summary>
        /// machine state manager
        /// </summary>
        private FSM fsm;

        /// <summary>
        /// for setting blend tree values
        /// </summary>
        private float dot;

        /// <summary>
        /// for setting blend tree values
        /// </summary>
        private float angle;

        /// <summary>
        /// animator component
        /// </summary>
        [HideInInspector]
        public Animator animator;

        /// <summary>
        /// target direction
        /// </summary>
        private float direction;

        /// <summary>
        /// character speed
        /// </summary>
        public float speed;

        /// <summary>
        /// target angle of (forward - target)
        /// </summary>
        private float targetAngle;

        /// <summary>
        /// current angle of (forward - target)
        /// </summary>
        private float currentAngle;

        #region CORE_INTERFACE

        void Awake()
        {
            fsm = new FSM();

            // Handlers are registered here, before any event can reach the FSM; each state has an
            // enter and a leave callback.
            fsm.OnIdleEnter += OnIdleEnter;
            fsm.OnIdleLeave += OnIdleLeave;

            fsm.OnRunEnter += OnRunEnter;
            fsm.OnRunLeave += OnRunLeave;

            fsm.OnSkillEnter += OnSkillEnter;
            fsm.OnSkillLeave += OnSkillLeave;

            fsm.OnDeadEnter += OnDeadEnter;
            fsm.OnDeadLeave += OnDeadLeave;

            fsm.OnAttackEnter += OnAttackEnter;
            fsm.OnAttackLeave += OnAttackLeave;

            fsm.OnHitEnter += OnHitEnter;
            fsm.OnHitLeave += OnHitLeave;

            fsm.OnRollEnter += OnRollEnter;
            fsm.OnRollLeave += OnRollLeave;


            // The animator is looked up only when it was not already assigned in the inspector.
            if(animator == null)
            {
                animator = GetComponent<Animator>();
            }
            // This must run after the animator is known, because it reads and replaces
            // animator.runtimeAnimatorController.
            BuildAnimationRuntimeController();
        }

        void Start()
        {
            // Angle 0 with direction 1 is the pair Update produces for straight-forward movement,
            // and the same pair it falls back to when there is no target.
            animator.SetFloat("angle", 0);
            animator.SetFloat("direction", 1);
        }

        void Update()
        {
            // _CurrentState is refreshed once per frame, so within a frame it can lag the FSM;
            // CurrentState and IsCurrentState read the FSM directly.
            _CurrentState = fsm.currentState();

            // This mirrors the Animator's playback speed, not movement speed, and any value
            // written to the field is overwritten every frame.
            speed = animator.speed;

            //update character's rotation based on animator
            if (characterHealth.RoleType == RoleType.Hero
                && characterAttack.IsAttacking == true
                && IsCurrentState(State.Run)
                )
            {
                if (characterAttack.Target != null)
                {
                    Vector3 directionNormalized = characterMove.MoveDir.normalized;
                    angle = Vector3.Angle(directionNormalized, transform.right);
                    dot = Vector3.Dot(directionNormalized, transform.right);

                    // This is the y of move × right. With the character facing +z, it is 1 moving
                    // forward, -1 backward, 0 for pure strafing, and 0.707 for forward-right
                    // (0.707, 0, 0.707).
                    direction = Vector3.Cross(directionNormalized, transform.right).y;
                    angle = angle * Mathf.Sign(direction);

                    // Negating dot when moving backward separates back-right from front-right.
                    // Forward-right keeps dot 0.707, back-right becomes -0.707, and straight right
                    // and left stay 1 and -1.
                    if (direction < 0)
                        dot *= -1;

                    currentAngle = animator.GetFloat("angle");
                    // The lerp eases the parameter toward dot instead of snapping, while direction
                    // is set unsmoothed. At 60 fps the factor is about 0.167, so each frame closes
                    // roughly a sixth of the gap.
                    targetAngle = Mathf.Lerp(currentAngle, dot, Time.deltaTime * 10);
                    animator.SetFloat("angle", targetAngle);
                    animator.SetFloat("direction", direction);
                }
                else
                {
                    animator.SetFloat("angle", 0);
                    animator.SetFloat("direction", 1);
                }
            }

        }

        #endregion

        /// <summary>
        /// adding all animation clips to animator controller
        /// </summary>
        void BuildAnimationRuntimeController()
        {
            RuntimeAnimatorController controller = animator.runtimeAnimatorController;
            // The new override wraps whatever controller the animator currently holds, and the
            // string keys below name clips in that controller.
            AnimatorOverrideController aniOverrider = new AnimatorOverrideController();
            aniOverrider.runtimeAnimatorController = controller;
            var overriders = aniOverrider.clips;
            // Every override pair is cleared first, so no slot starts with a replacement clip.
            for (int i = 0; i < overriders.Length; i++)
            {
                overriders[i].overrideClip = null;
            }
            aniOverrider.clips = overriders;

            // single animation
            aniOverrider["death"] = DeadClip;
            aniOverrider["roll"] = RollClip;
            aniOverrider["hit"] = HitClip;
            aniOverrider["spawn"] = SpawnClip;
            aniOverrider["fly"] = FlyClip;

            // diretion move
            if (WalkBackClips.Count > 0)
            {
                aniOverrider["back0"] = WalkBackClips[0];
            }
            if (WalkForwardClips.Count > 0)
            {
                aniOverrider["walk0"] = WalkForwardClips[0];
            }
            if (WalkLeftClips.Count > 0)
            {
                aniOverrider["walkleft0"] = WalkLeftClips[0];
            }
            if (WalkRightClips.Count > 0)
            {
                aniOverrider["walkright0"] = WalkRightClips[0];
            }
            if (ReloadClips.Count > 0)
            {
                aniOverrider["reload"] = ReloadClips[0];
            }
            if (RunClips.Count > 0)
            {
                aniOverrider["run0"] = RunClips[0];
            }
            if (ShootClips.Count > 0)
            {
                aniOverrider["shoot0"] = ShootClips[0];
            }
            if (StandClips.Count > 0)
            {
                aniOverrider["stand0"] = StandClips[0];
            }

            // Skill and attack clips fill numbered slots in list order. For example, three skill
            // clips bind skill0, skill1 and skill2.
            for (int i = 0; i < SkillClips.Count; i++)
            {
                aniOverrider["skill" + i] = SkillClips[i];
            }
            for (int i = 0; i < AttackClips.Count; i++)
            {
                aniOverrider["attack" + i] = AttackClips[i];
            }
            aniOverrider["revive"] = ReviveClip;
            animator.runtimeAnimatorController = aniOverrider;
        }

        /// <summary>
        /// update state manager
        /// </summary>
        public void ProcessEvent(Event e, object obj = null)
        {
            // obj is the payload for the entered state: the Run, Skill and Dead enter handlers
            // cast it to Vector3, int and bool.
            fsm.processEvent(e, obj);
        }

        /// <summary>
        /// get current state
        /// </summary>
        public State CurrentState()
        {
            return fsm.currentState();
        }


        public bool IsCurrentState(State state)
        {
            return fsm.currentState() == state;
        }


        #region animation related functions

        public void PlayShootAnimation()
        {
            // Shooting turns walk on alongside shoot; StopShootAnimation clears both unless told a
            // moving skill is active.
            animator.SetBool("walk", true);
            animator.SetBool("shoot", true);
        }

        public void PlayPrepareAnimation()
        {
            animator.SetTrigger("gamestart");
        }

        public void StopShootAnimation(bool isMovingSkill = false)
        {
            animator.SetBool("shoot", false);
            // With isMovingSkill true, walk stays on so the movement animation continues after
            // shooting stops.
            if (!isMovingSkill)
            {
                animator.SetBool("walk", false);
            }
        }
        public void PlayWinAnimation()
        {
            animator.SetTrigger("win");
        }

        public void PlayReloadAnimation()
        {
            animator.SetBool("reload", true);
        }
        public void StopReloadAnimation()
        {
            animator.SetBool("reload", false);
        }

        public void PlaySpawnAnimation()
        {
            // A 0.02 s cross-fade is almost an immediate switch to the spawn state.
            animator.CrossFade("spawn", 0.02f);
        }

        #endregion

        #region STATE_CALLBACK_FUNCTIONS

        private void OnIdleEnter(object obj)
        {
            animator.SetBool("walk", false);
            // A hero still flagged as attacking jumps straight into shoot0, so it keeps its
            // shooting pose while standing.
            if (characterAttack.IsAttacking && characterHealth.RoleType == RoleType.Hero)
            {
                animator.SetBool("shoot", true);
                animator.Play("shoot0");
            }
        }

        private void OnIdleLeave(object obj)
        {

        }

        private void OnRollEnter(object obj)
        {
            // Shooting is stopped before the roll movement, audio and roll state start.
            if (characterAttack.IsAttacking)
            {
                characterAttack.StopShoot(false);
            }
            characterMove.Roll();
            characterAudio.PlayRollAudio();
            animator.Play("roll");
        }

        private void OnRollLeave(object obj)
        {
            // Leaving the roll restores run speed in the movement component, whatever state comes
            // next.
            characterMove.SetRunState();
        }

        private void OnAttackEnter(object obj)
        {
            // The parameter holds the number of attack clips, for example 2 with two clips;
            // OnAttackLeave writes 0.
            animator.SetInteger("attack", AttackClips.Count);
        }

        private void OnAttackLeave(object obj)
        {
            animator.SetInteger("attack", 0);
            // Clearing IsAttacking here means later Update, OnIdleEnter and OnRunEnter checks see
            // the character as no longer attacking.
            characterAttack.IsAttacking = false;
        }

        private void OnRunEnter(object obj)
        {
            // When given, obj is a boxed Vector3 destination; null enters run without setting a
            // new one.
            if (obj != null)
                characterMove.RunToPos((Vector3)obj);

            animator.SetBool("run", true);

            // Monsters always move at run speed. Heroes walk while attacking, which is the case
            // Update steers with the blend values.
            if (characterHealth.RoleType == RoleType.Monster)
            {
                characterMove.SetRunState();
            }

            if (characterHealth.RoleType == RoleType.Hero)
            {
                //if player is attacking 
                if (characterAttack.IsAttacking)
                {
                    characterMove.SetWalkState();
                }
                else
                {
                    characterMove.SetRunState();
                }
            }
        }

        private void OnRunLeave(object obj)
        {
            animator.SetBool("run", false);
            characterMove.Stop();
        }

        private void OnSkillEnter(object obj)
        {
            // obj must be a boxed int skill number; null or another type makes the unboxing cast
            // throw.
            animator.SetInteger("skill", (int)obj);
        }

        private void OnSkillLeave(object obj)
        {
            animator.SetInteger("skill", 0);
        }

        private void OnDeadEnter(object obj)
        {
            // Shoot and walk flags are cleared first, so no shooting pose continues into death.
            StopShootAnimation();
            // When given, obj must be a boxed bool. True plays fly; null or false plays death.
            bool fly = false;
            if (obj != null)
            {
                fly = (bool)obj;
            }
            if (fly)
            {
                animator.Play("fly");
            }
            else
            {
                animator.Play("death");
            }
        }

        private void OnDeadLeave(object obj)
        {

        }

        private void OnHitEnter(object obj)
        {
            // HitTimer restarts at this hit. The hit bool stays on until OnHitLeave, and the 0.1 s
            // cross-fade starts the hit state right away.
            characterHealth.HitTimer = 0f;
            animator.SetBool("hit", true);
            animator.CrossFade("hit", 0.1f);
        }

        private void OnHitLeave(object obj)
        {
            animator.SetBool("hit", false);
        }

        #endregion
    }
}
