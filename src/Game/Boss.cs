/*
 * Runs a boss's AI each frame. Once the game has started and the boss is alive, AI-driven and not
 * frozen, it looks for the nearest enemy in lock range and randomly decides whether to lock on. It
 * attacks when the target is in attack range, sometimes casts a random skill that is off cooldown,
 * and otherwise runs toward the target. Awake calls Init before subscribing to characterHealth's
 * hurt and death events. Those events keep the boss HUD bar updated and, on death, tear down
 * movement and report the death to CharacterManager.
 */
using UnityEngine;
using System;
using UI;

namespace Game
{
    public class Boss : CharacterBase
    {

       /// <summary>
       /// Minimum seconds between skill attempts, compared with preSkillTime in Update.
       /// </summary>
       public float SkillUseInterval = 5;

        float preSkillTime = 0;//上次使用技能的时间


        void Awake()
        {
            Init();
            characterHealth.OnHurt += OnHurt;
            characterHealth.OnDead += OnDead;
        }

        void Start()
        {
            CharacterManager.EnemySpawn(this);
            GamePlayBoard.Ins.ShowBossHUD(characterHealth.HeroInfo.Data);
            // The bar starts at 1; OnHurt later sets it from characterHealth.GetHpFloatValue().
            GamePlayBoard.Ins.InitBossHUDValue(1);
        }

        // Update is called once per frame
        void Update()
        {
            if (!GameManager.GameStarted)
            {
                return;
            }
            // While AI is off or the boss is dead, it is sent back to Idle once and the rest of
            // the frame is skipped.
            if (!characterAttack.UseAi||!characterHealth.IsAlive)
            {
                if (!characterState.IsCurrentState(FSM.State.Idle))
                {
                    characterState.ProcessEvent(FSM.Event.Back_To_Idle, null);
                }
                return;
            }
            if (characterBuff.buffFreeze.started)
            {
                return;
            }
            // A dead target is dropped and the boss returns to Idle before a new enemy is searched
            // for.
            if (characterAttack.Target!=null&&!characterAttack.Target.characterHealth.IsAlive)
            {
                characterAttack.Target = null;
                characterState.ProcessEvent(FSM.Event.Back_To_Idle, null);
            }
            CharacterBase c = null;
            CharacterManager.FindNearestEnemyOnLockRange(this, out c);
            if (c != null)
            {
                // randBaseWeight is the chance of locking onto c this frame, against a uniform
                // roll in [0,1]. With no target it is 2, so the lock always happens. Otherwise it
                // is 0.05 if c is beyond EnemyLockRange and 0.3 if within, so an existing target
                // is only sometimes replaced.
                float randBaseWeight; //随机数基数 判断是否使用技能
                if (characterAttack.Target == null)
                {
                    randBaseWeight = 2; 
                }
                else
                {
                    var dist = Vector3.Distance(c.Position, Position);
                    if (dist > characterAttack.EnemyLockRange)
                    {
                        randBaseWeight = 0.05f;
                    }
                    else
                    {
                        randBaseWeight = 0.3f;
                    }
                }
                var randNum = UnityEngine.Random.Range(0f, 1f);
                if (randNum <= randBaseWeight)
                {
                    characterAttack.Target = c;
                }
                //敌人在攻击范围内 攻击
                if (characterAttack.IsTargetOnAttackRange()
                    && !characterState.IsCurrentState(FSM.State.Attack) && !characterSkill.UsingSkill)
                {
                    characterState.ProcessEvent(FSM.Event.Attack, null);
                }

                //施放技能
                var skillRandNum = UnityEngine.Random.Range(0f, 1f);
                // A skill is tried on about 20% of frames, and only after SkillUseInterval seconds
                // since preSkillTime; with the default 5, a roll made 3 s after the last attempt
                // is ignored.
                if (skillRandNum < 0.2f && Time.time - preSkillTime > SkillUseInterval)
                {
                    if (!characterState.IsCurrentState(FSM.State.Skill))
                    {
                        var avaliableSkills =
                            characterSkill.Skills.FindAll(s => s.isCD == false);
                        if (avaliableSkills.Count > 0)
                        {
                            var index = UnityEngine.Random.Range(0, avaliableSkills.Count);
                            characterSkill.UseSkill(avaliableSkills[index].SkillUseIndex);
                        }
                    }
                    // preSkillTime is updated even when nothing was cast (already in Skill state
                    // or every skill on cooldown), so the next try waits a full interval again.
                    preSkillTime = Time.time;
                }

            }
            // This also runs when no enemy was found this frame, using the kept target. The boss
            // chases only while the target is out of range and no attack is in progress; if it
            // cannot move it returns to Idle.
            if (characterAttack.Target != null&&!characterAttack.IsTargetOnAttackRange()&&!characterAttack.IsAttacking)
            {
                if (characterMove.CanMove)
                {
                    characterState.ProcessEvent(FSM.Event.Run_To_Pos, characterAttack.Target.Position);
                }
                else
                {
                    if (!characterState.IsCurrentState(FSM.State.Idle))
                    {
                        characterState.ProcessEvent(FSM.Event.Back_To_Idle, null);
                    }
                }

            }
        }

        /// <summary>
        /// The hp argument is not used; the bar value comes from GetHpFloatValue.
        /// </summary>
        void OnHurt(int hp)
        {
            GamePlayBoard.Ins.SetBossHUDValue(characterHealth.GetHpFloatValue(), false);
        }

        void OnDead(CharacterBase murderer)
        {
            // The killer no longer holds this boss as its target.
            murderer.characterAttack.Target = null;
            characterMove.Stop();
            characterMove.DisableAgent();
            GamePlayBoard.Ins.HideBossHUD();
            CharacterManager.EnemyDead(this);
        }

    }
}
