using System.Collections.Generic;
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Affects every enemy present when the skill spawns, or after DelayTime when Delay is set.
    /// </summary>
    public class SkillAffectAllEnemyAtSpawned : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;

        public bool Delay;

        [HideConditional("Delay", true)]
        public float DelayTime;

        protected float delayTimer;
        protected bool timerStarted;
        private void Awake()
        {
            skillBase.doSkillSpawned += HandleAllEnemiesAtSpawn;
        }

        protected virtual void HandleAllEnemiesAtSpawn()
        {
            if (!Delay)
            {
                AffectAllEnemies();
            }
            else
            {
                // Each spawn waits the whole DelayTime again, also on a reused pooled instance.
                delayTimer = 0;
                timerStarted = true;
            }
        }

        private void Update()
        {
            if (timerStarted)
            {
                delayTimer += Time.deltaTime;
                if (delayTimer >= DelayTime)
                {
                    AffectAllEnemies();
                    timerStarted = false;
                }
            }
        }

        protected void AffectAllEnemies()
        {
            Debug.Log("[Game] Skil Affect All Enemy");
            // This is the live list, which an enemy leaves when Affect kills it, so it is walked
            // from the end.
            List<CharacterBase> enemys = CharacterManager.Enemies;
            
            for (int i = enemys.Count - 1; i >= 0; i--)
            {
                skillBase.Affect(AffectIndex, enemys[i]);
            }
        }
    }
}
