/*
 * Applies a skill effect to the skill's own user at spawn or after DelayTime seconds, but only
 * while the user is alive.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    public class SkillAffectUserAtSpawned : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;

        public bool Delay;

        [HideConditional("Delay", true)]
        public float DelayTime;

        protected float delayTimer;
        protected bool timerStarted;

        void OnEnable()
        {
            // Resetting on enable keeps a reused instance from carrying over a half-run delay.
            delayTimer = 0;
            timerStarted = false;
        }

        private void Awake()
        {
            skillBase.doSkillSpawned += HandleAffectUserAtSpawned;
        }

        protected virtual void HandleAffectUserAtSpawned()
        {
            if (!Delay)
            {
                AffectUserAtSpawned();
            }
            else
            {
                // The effect then fires from Update once DelayTime seconds have summed up.
                timerStarted = true;
            }
        }

        void Update()
        {
            if (timerStarted)
            {
                delayTimer += Time.deltaTime;
                if (delayTimer >= DelayTime)
                {
                    AffectUserAtSpawned();
                    timerStarted = false;
                }
            }
        }

        protected void AffectUserAtSpawned()
        {
            // User is read without a null check, so every spawn needs a user.
            if (skillBase.skillInfo.User.characterHealth.IsAlive)
            {
                skillBase.Affect(AffectIndex, skillBase.skillInfo.User);
            }
        }
    }
}
