/*
 * Repeats the fan hit from SkillAffectFanSpawn every Interval seconds while enabled, and restarts
 * the wait on enable and on each spawn.
 */
using UnityEngine;
using GameClient;
using UnityEngine.SceneManagement;

namespace Game
{
    public class SkillAffectFanSpawnedSustain : SkillAffectFanSpawn
    {
        public float Interval = .5f;

        private float timer;

        private void Awake()
        {
            skillBase.doSkillSpawned += HandleSkillAffectSpawn;
        }

        void OnEnable()
        {
            timer = 0;
        }

        void HandleSkillAffectSpawn()
        {
            if (skillBase.skillInfo.Args.Contains(SkillArgsType.Interval))
            {
                // The skill's Interval argument replaces the field itself, so it stays for later
                // spawns that carry none.
                Interval = skillBase.skillInfo.Args.GetArgs(SkillArgsType.Interval);
            }

            timer = 0;
        }

        private void Update()
        {
            timer += Time.deltaTime;
            if (timer > Interval)
            {
                AffectFan();
                timer = 0;
            }
        }
    }
}
