/*
 * Maps each monster body type to its hit and death effect prefabs and spawns them from the pool at
 * a given world position. Awake copies the inspector list into a static dictionary and publishes
 * the instance through Ins. ShowHitEffect and ShowDeadEffect look the type up there. When the type
 * or the chosen prefab is missing, they log a warning and spawn nothing. OnDestroy empties the
 * dictionary so a later instance can fill it again.
 */
using UnityEngine;
using System.Collections.Generic;
using GameClient;

namespace Game
{
    [System.Serializable]
    public class MonsterEffect
    {
        public BodyType Type;
        public AutoDespawnEffect HitEffect;
        public AutoDespawnEffect NormalDeadEffect;
        public AutoDespawnEffect CritDeadEffect;
    }

    public class EffectSystem : MonoBehaviour
    {
        public static EffectSystem Ins;
        static Dictionary<BodyType, MonsterEffect> effectDict = new Dictionary<BodyType, MonsterEffect>();

        public List<MonsterEffect> Effects;

        void Awake()
        {
            Ins = this;

            for (int i = 0; i < Effects.Count; i++)
            {
                // Dictionary.Add throws if two list entries share a Type, so each BodyType may
                // appear only once in Effects.
                effectDict.Add(Effects[i].Type, Effects[i]);
            }
        }

        //  怪物受击特效
        public Transform ShowHitEffect(BodyType type, Vector3 pos)
        {
            MonsterEffect e = null;

            if (!effectDict.ContainsKey(type))
            {
                Debug.LogWarning("[Game] Not hit effect for character type " + type);
                return null;
            }
            else
            {
                e = effectDict[type];
            }

            if (e.HitEffect != null)
            {
                return Pool.SpawnEffect(e.HitEffect.gameObject, pos, Quaternion.identity);
            }

            Debug.LogWarning("[Game] Character type"+type + " hit effect is null");
            return null;
        }

        //  怪物死亡特效
        public void ShowDeadEffect(BodyType type, Vector3 pos, bool isCrit)
        {
            MonsterEffect e = null;

            if (!effectDict.ContainsKey(type))
            {
                Debug.LogWarning("[Game] Not dead effect for character bodytype " + type);
                return;
            }
            else
            {
                e = effectDict[type];
            }

            // isCrit picks CritDeadEffect, otherwise NormalDeadEffect; a null choice falls through
            // to the warning below.
            AutoDespawnEffect deadEffect = (isCrit == true) ? e.CritDeadEffect : e.NormalDeadEffect;

            if (deadEffect != null)
            {
                Pool.SpawnEffect(deadEffect.gameObject, pos, Quaternion.identity);

                return;
            }

            Debug.LogWarning("[Game] Character type" + type + " dead effect is null using crit effect " + isCrit);
        }

        void OnDestroy()
        {
            effectDict.Clear();
        }
    }
}
