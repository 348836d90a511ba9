/*
 * Static wrappers over PathologicalGames PoolManager, each tied to one of three named pools:
 * "Skill", "Effect" and "Hud". Spawn calls return the instance's Transform, and despawn calls hand
 * it back to the same pool, optionally after a delay in seconds. Pools with these names must
 * already be registered in PoolManager.Pools before any call. Overloads without a position spawn
 * at the origin with no rotation.
 */
using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;

namespace Game
{
    public class Pool
    {
        public static Transform SpawnSkill(GameObject skillObj)
        {
            return SpawnSkill(skillObj, Vector3.zero, Quaternion.identity);
        }

        public static Transform SpawnSkill(GameObject skillObj, Vector3 pos, Quaternion rot)
        {
            return PathologicalGames.PoolManager.Pools["Skill"].Spawn(skillObj, pos, rot);
        }

        public static void DespawnSkill(Transform skill)
        {
            PathologicalGames.PoolManager.Pools["Skill"].Despawn(skill);
        }

        /// <summary>
        /// The delay is in seconds before the skill goes back to the "Skill" pool.
        /// </summary>
        public static void DespawnSkill(Transform skill, float delay)
        {
            PathologicalGames.PoolManager.Pools["Skill"].Despawn(skill, delay);
        }

        public static Transform SpawnEffect(GameObject effectObj)
        {
            return SpawnEffect(effectObj, Vector3.zero, Quaternion.identity);
        }

        public static Transform SpawnEffect(GameObject effectObj, Vector3 pos, Quaternion rot)
        {
            return PathologicalGames.PoolManager.Pools["Effect"].Spawn(effectObj, pos, rot);
        }

        public static void DespawnEffect(Transform effect)
        {
            PathologicalGames.PoolManager.Pools["Effect"].Despawn(effect);
        }

        public static void DespawnEffect(Transform effect, float delay)
        {
            PathologicalGames.PoolManager.Pools["Effect"].Despawn(effect, delay);
        }

        public static Transform SpawnHud(GameObject hudObj, Vector3 pos, Quaternion rot)
        {
            return PathologicalGames.PoolManager.Pools["Hud"].Spawn(hudObj, pos, rot);
        }

        public static void DespawnHud(Transform hud)
        {
            PathologicalGames.PoolManager.Pools["Hud"].Despawn(hud);
        }
    }
}
