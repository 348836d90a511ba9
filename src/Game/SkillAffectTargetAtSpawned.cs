/*
 * Applies a skill effect to the skill's target at spawn or after DelayTime seconds, skipping a
 * missing or dead target. It can also spawn the hit effect at the target's center.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
	public class SkillAffectTargetAtSpawned : SkillEffectBase
	{
		public SkillAffectIndex AffectIndex;

		public bool Delay;

		[HideConditional("Delay", true)]
		public float DelayTime;

		public bool ShowHitEffect;

		protected float delayTimer;
		protected bool timerStarted;

		void OnEnable()
		{
			// Clearing the delay on enable keeps a pooled instance from resuming an old countdown.
			delayTimer = 0;
			timerStarted = false;
		}

		private void Awake()
		{
			skillBase.doSkillSpawned += HandleAffectTargetAtSpawned;
		}

		public void HandleAffectTargetAtSpawned()
		{
			if (!Delay)
			{
				AffectTargetAtSpawned();
			}
			else
			{
				timerStarted = true;
			}
		}

		void Update()
		{
			if (timerStarted)
			{
				delayTimer += Time.deltaTime;
				// With DelayTime 0.3, the effect fires on the first frame whose summed delta
				// reaches 0.3.
				if (delayTimer >= DelayTime)
				{
					AffectTargetAtSpawned();
					timerStarted = false;
				}
			}
		}

		public void AffectTargetAtSpawned()
		{
		    CharacterBase target = skillBase.skillInfo.Target;
		    if (target != null && target.characterHealth.IsAlive)
		    {
		        skillBase.Affect(AffectIndex, target);

		        if (skillBase.UseHitEffect && ShowHitEffect)
		        {
		            Pool.SpawnEffect(skillBase.HitEffect.gameObject, target.CenterPosition, Quaternion.identity);
		        }
		    }
		}
	}
}
