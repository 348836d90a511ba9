/*
 * Despawns the skill when it enters a wall, spawning the hit effect first if the skill uses one.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 碰到墙自动下线
    /// </summary>
    public class SkillTriggerWallAutoDespawn : SkillEffectBase
    {
        public bool DespawnWithHitEffect;

        void Awake()
        {
            skillBase.doSkillTriggerEnterWall += HandleSkillTriggerEnterWall;
        }

        void HandleSkillTriggerEnterWall(Collider other)
        {
            // With DespawnWithHitEffect off, touching a wall does nothing here.
            if (DespawnWithHitEffect)
            {
                if (skillBase.UseHitEffect)
                {
                    Pool.SpawnEffect(skillBase.HitEffect.gameObject, transform.position, Quaternion.identity);
                }
                skillBase.Despawn();
            }
        }
    }
}
