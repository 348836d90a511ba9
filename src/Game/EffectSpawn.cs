using UnityEngine;

namespace Game
{
    /// <summary>
    /// 特效效果进场出场
    /// </summary>
    public class EffectSpawn : SpawnBase
    {
        /// <summary>
        /// 延时进场，即进场的时候不触发进场特效，延时触发
        /// </summary>
        public bool Delay;
        [HeavyDutyInspector.HideConditional("Delay", true)]
        public float DelayTime;

        public GameObject Effect;

        Transform effectTr;

        bool delayed;
        float timer;

        protected override void OnPreSpawn()
        {
            base.OnPreSpawn();
            // Without Delay the effect starts at once; otherwise OnSpawning starts it once
            // DelayTime has passed.
            if (!Delay)
            {
                effectTr = Pool.SpawnEffect(Effect, transform.position, Quaternion.identity);
            }
            delayed = false;
            timer = 0;
        }

        protected override void OnSpawning(float time)
        {
            base.OnSpawning(time);
            if (Delay && !delayed)
            {
                timer += Time.deltaTime;
                if (timer > DelayTime)
                {
                    effectTr = Pool.SpawnEffect(Effect, transform.position, Quaternion.identity);
                    delayed = true;
                    timer = 0;
                }
            }
        }

        /// <summary>
        /// Despawns the effect when spawning ends; if the delay never elapsed, effectTr is null or
        /// left over from an earlier spawn.
        /// </summary>
        protected override void OnPostSpawn()
        {
            base.OnPostSpawn();
            Pool.DespawnEffect(effectTr);
        }
    }
}
