/*
 * Turns the overlap hit into a series: after the optional delay it fires AffectCount times,
 * AffectInterval seconds apart. With AffectCount 3 and AffectInterval 0.5 the hits land about 0.5,
 * 1.0 and 1.5 seconds after the start, because the first hit also waits one interval.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
	public class SkillAffectOverlapAtSpawnedInterval : SkillAffectOverlapAtSpawned
	{
		public int AffectCount;
		public float AffectInterval;

        private int affectedNumber;
		private float affectIntervalTimer;
	    private bool delayed;

	    void OnEnable()
	    {
	        affectedNumber = 0;
            delayed = false;
	        timerStarted = false;
	    }
        void Awake()
		{
			base.Awake();
		}

	    /// <summary>
	    /// With Delay set the spawn does nothing here, and Update starts the series once DelayTime
	    /// has passed.
	    /// </summary>
	    protected override void HandleAffectOverLapAtSpawn()
	    {
		    if (!Delay)
		    {
				StartAffect();

				delayed = true;
		    }
	    }

		void StartAffect()
		{
			affectedNumber = 0;
			affectIntervalTimer = 0;
		}

		private void Update()
		{
			if (Delay && !delayed)
			{
				delayTimer += Time.deltaTime;
				if (delayTimer >= DelayTime)
				{
					StartAffect();
					delayTimer = 0;
					delayed = true;
				}
			}

			if (delayed && affectedNumber < AffectCount)
			{
				affectIntervalTimer += Time.deltaTime;
				if (affectIntervalTimer >= AffectInterval)
				{
					AffectOverLapAtSpawn();
					affectIntervalTimer = 0;
                    affectedNumber++;
                }
			}
		}
    }
}
