/*
 * The hero character. A static registry maps indices to heroes, and one index marks the hero the
 * player controls. Each frame a living hero either runs its HeroAI or, when not AI-driven, locks
 * the nearest enemy and, with auto fire on, starts or stops shooting. Health events update the
 * global HUD only for the non-AI hero, and death is reported to the character manager.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.AI;

namespace Game
{
    public class Hero : CharacterBase
    {
        public static Dictionary<int, CharacterBase> Heros = new Dictionary<int, CharacterBase>();

        public StateName AIState;

        public static CharacterBase MainHero
        {
            get
            {
                // Indexes the dictionary directly, so it throws KeyNotFoundException until a hero
                // is stored under mainHeroIndex.
                return Heros[mainHeroIndex];
            }
        }

        /// <summary>
        /// -1 selects the current main hero; any other index must already be a key in Heros.
        /// </summary>
        public static CharacterBase GetHeroByIndex(int index = -1)
        {
            if (index == -1)
            {
                return Heros[mainHeroIndex];
            }
            else
            {
                return Heros[index];
            }
        }

        public static void SetControlHero(int index)
        {
            mainHeroIndex = index;
        }

        private static int mainHeroIndex = 0;

        private HeroAI ai;

        public int AiIndex = -1;

        private float nextUpdateTime = 0f;

        private void Awake()
        {
            Init();
            characterHealth.OnHurt += OnHurt;
            characterHealth.OnDead += OnDead;
            characterHealth.OnCure += OnCure;
            characterHealth.OnRevive += OnRevive;
            ai = new HeroAI(this);
            nextUpdateTime = 0f;
        }

        private void Start()
        {
            CharacterManager.HeroSpawn(this);
        }

        private void Update()
        {
            // Nothing runs while the hero is dead or before the game starts.
            if (!(characterHealth.IsAlive && GameManager.GameStarted)) return;
            if (characterAttack.UseAi)
            {
                // The AI is paused while a skill is in use, but AIState is still copied for
                // display.
                if (!characterSkill.UsingSkill)
                {
                    ai.UpdateState(Time.deltaTime);
                    ai.UpdatePerception();
                }
                AIState = ai.CurrentStateName;
            }
            else
            {
                CharacterBase target = null;
                CharacterManager.FindNearestEnemyOnLockRange(this, out target);
                if (target != null)
                {
                    characterAttack.Target = target;
                    LockMark.ins.Locked(target);
                }
                else
                {
                    characterAttack.Target = null;
                    LockMark.ins.UnLock();
                }

                if (GameManager.Ins.AutoFire)
                {
                    if (!characterSkill.UsingSkill)
                    {
                        // Shooting starts only when not already attacking. It stops when the lock
                        // search finds nothing, not when the target leaves attack range.
                        if (characterAttack.Target != null && !characterAttack.IsAttacking)
                        {
                            characterAttack.StartShoot();
                        }

                        if (target == null && characterAttack.IsAttacking)
                        {
                            characterAttack.StopShoot(false);
                        }
                    }
                }
            }
        }

        private void OnRevive(CharacterBase saver)
        {
            if (!characterAttack.UseAi)
            {
                UI.GamePlayBoard.Ins.SetGlobalHUDValue(characterHealth.MaxHP, characterHealth.GetHpFloatValue(), false);
            }
        }

        private void OnHurt(int hp)
        {
            if (!characterAttack.UseAi)
            {
                UI.GamePlayBoard.Ins.SetGlobalHUDValue(characterHealth.MaxHP, characterHealth.GetHpFloatValue(), false);
                UI.GamePlayBoard.Ins.ShowLessBlood();
            }
        }

        private void OnDead(CharacterBase murderer)
        {
            // The manager is told first; shooting is stopped afterward if it is still running.
            CharacterManager.HeroDead(this);

            if (characterAttack.IsAttacking)
            {
                characterAttack.StopShoot(false);
            }
        }

        private void OnCure(int power)
        {
            if (!characterAttack.UseAi)
            {
                UI.GamePlayBoard.Ins.SetGlobalHUDValue(characterHealth.MaxHP, characterHealth.GetHpFloatValue(), false);
            }
        }
    }
}
