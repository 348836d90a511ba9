/*
 * Applies a skill effect to every matching character inside a sphere around the skill, either at
 * spawn or once DelayTime seconds have passed. The sphere sits at the skill's position plus Offset
 * turned by its rotation and uses the skill's affect layer, and the gizmo draws the same sphere.
 * Alive and AffectEnemy choose which characters count, and each affected one can show the skill's
 * hit effect.
 */
using GameClient;
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
	public class SkillAffectOverlapAtSpawned : SkillEffectBase
	{
		public SkillAffectIndex AffectIndex;

		public bool Delay;

		[HideConditional("Delay", true)]
		public float DelayTime;

		public float Radius;

		public Vector3 Offset;

		protected float delayTimer;
		protected bool timerStarted;

	    public bool ShowEffect = true;
        public bool Alive = true;
	    public bool AffectEnemy = true;

	    /// <summary>
	    /// Clears any pending delay so a reused instance starts idle; the spawn handler itself does
	    /// not reset delayTimer.
	    /// </summary>
	    void OnEnable()
	    {
	        timerStarted = false;
	        delayTimer = 0;
	    }

		protected void Awake()
		{
			skillBase.doSkillSpawned += HandleAffectOverLapAtSpawn;
		}

	    protected virtual void HandleAffectOverLapAtSpawn()
	    {
		    if (!Delay)
		    {
			    AffectOverLapAtSpawn();
		    }
		    else
		    {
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
					AffectOverLapAtSpawn();
					timerStarted = false;
				}
			}
		}

		protected void AffectOverLapAtSpawn()
		{
			Collider[] cols = Physics.OverlapSphere(transform.position + transform.rotation*Offset, Radius, (1 << skillBase.skillInfo.AffectLayer));

			CharacterBase user = skillBase.skillInfo.User;
			for (int i = 0; i < cols.Length; i++)
			{
				Collider col = cols[i];

				CharacterBase character = col.GetComponent<CharacterBase>();

			    // Alive is compared with the health state, so setting it false selects only dead
			    // characters.
			    if (character != null && character.characterHealth.IsAlive == Alive)
			    {
                    // AffectEnemy keeps opposing-team characters; when false it keeps the user's
                    // own team instead.
                    if (AffectEnemy)
                    {
                        if (character.characterHealth.Team == user.characterHealth.Team)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (character.characterHealth.Team != user.characterHealth.Team)
                        {
                            continue;
                        }
                    }

                    skillBase.Affect(AffectIndex, character);

					//show hit effect
			        if (skillBase.UseHitEffect && ShowEffect)
					{
						Pool.SpawnEffect(skillBase.HitEffect.gameObject, character.CenterPosition, Quaternion.identity);
					}
				}
			}
		}

		void OnDrawGizmosSelected()
		{
			Gizmos.DrawWireSphere(transform.position +  transform.rotation*Offset, Radius);
			
		}
	}
}
