/*
 * SpawnSkill works out a skill's spawn position and rotation from the cast's SkillInfo, takes an
 * instance from the pool, stores the info on it and raises the spawned event. Components derived
 * from SkillEffectBase hold the SkillBase and subscribe to its events, with per-index affect
 * handlers kept in doSkillAffectDic. Trigger contacts are sorted by layer into character, wall and
 * ground events. Despawn hands off to SkillFadeout when one is present; otherwise it raises the
 * despawned event and returns the object to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using HeavyDutyInspector;


namespace Game
{
    public class SkillBase : MonoBehaviour
    {
        public MountPointType Mp;
        public SkillSpawnPosition SpawnPostion;
        public SkillSpawnRotation SpawnRotation;

        [HideConditional("UseGatherEffect", true)]
        public float GatherScale = 1f;
        public bool UseGatherEffect;
        [HideConditional("UseGatherEffect", true)]
        public bool OverWriteGatherEffectMP;
        [HideConditional("OverWriteGatherEffectMP", true)]
        public MountPointType GatherEffectMP;
        [HideConditional("UseGatherEffect", true)]
        public GameObject GatherEffect;
        [HideConditional("UseGatherEffect", true)]
        public float GatherEffectDestroyTime;

        public bool LookAtTarget;
        public bool UseHitEffect;
        [HideConditional("UseHitEffect", true)]
        public AutoDespawnEffect HitEffect;


        public SkillIndicatorInfo IndicatorInfo;
        public AudioClip AudioClip;

        public delegate void OnSkillSpawned();

        public delegate void OnSkillDespawned();

        public delegate void OnSkillTriggerCharacter(CharacterBase character);

        public delegate void OnSkillTriggerWall(Collider wall);

        public delegate void OnSkillTriggerGround();

        public delegate void OnSkillAffect(CharacterBase character);

        public event OnSkillSpawned doSkillSpawned;

        public event OnSkillDespawned doSkillDespawned;

        public event OnSkillTriggerCharacter doSkillTriggerEnterCharacter;

        public event OnSkillTriggerWall doSkillTriggerEnterWall;

        public event OnSkillTriggerGround doSkillTriggerEnterGround;

        /// <summary>
        /// Capacity 6 matches the indexes 0 to 5 that Awake adds with null handlers.
        /// </summary>
        public Dictionary<SkillAffectIndex, OnSkillAffect> doSkillAffectDic = new Dictionary<SkillAffectIndex, OnSkillAffect>(6);

        [System.NonSerialized]
        public SkillInfo skillInfo;

        SkillFadeout skillFadeout;


        /// <summary>
        /// Caches the SkillFadeout in the editor; Awake looks it up again if it is still null.
        /// </summary>
        void OnValidate()
        {
            skillFadeout = GetComponent<SkillFadeout>();
        }


        protected void Awake()
        {
            // Effect components use the dictionary indexer with += in their own Awake, which
            // throws unless this loop has already added the key.
            for (int i = 0; i < 6; i++)
            {
                doSkillAffectDic.Add((SkillAffectIndex)i, null);
            }

            if ( skillFadeout == null )
            {
                skillFadeout = GetComponent<SkillFadeout>();
            }
        }

        public Quaternion GetSkillRot( SkillInfo info, Vector3 pos )
        {
            Quaternion rot = Quaternion.identity;
            Vector3 dir = Vector3.zero;

            switch (SpawnRotation)
            {
                case SkillSpawnRotation.LookAtTarget:
                    if ( info.Target != null )
                    {
                        dir = info.Target.transform.HigherPosition(1f) - pos;
                    }
                    else
                    {
                        dir = info.User.transform.forward;
                    }

                    // Only upward aim is flattened, so the skill can point down at a lower target
                    // but never up.
                    if (dir.y > 0)
                        dir.y = 0;

                    rot = Quaternion.LookRotation(dir);
                    break;

                case SkillSpawnRotation.User:

                    rot = info.User.transform.rotation;
                    break;

                case SkillSpawnRotation.MountPoint:

                    // With a target, the aim runs from the user's HigherPosition(1f) point to the
                    // target's, not from the mount point. Without a target, it is the mount
                    // point's forward axis.
                    if (info.Target != null)
                    {
                        Vector3 targetPos = info.Target.transform.HigherPosition(1f);
                        dir = targetPos - info.User.transform.HigherPosition(1f);
                        rot = Quaternion.LookRotation(dir);
                    }
                    else
                    {
                        rot = Quaternion.LookRotation(info.MountPoint.transform.TransformDirection(Vector3.forward));
                    }
                    break;

                case SkillSpawnRotation.Given:

                    rot = info.Rotation;
                    break;
            }

            return rot;
        }

        public Vector3 GetSkillPos( SkillInfo info )
        {
            Vector3 pos = Vector3.zero;

            switch (SpawnPostion)
            {
                case SkillSpawnPosition.User:

                    pos = info.User.transform.position;
                    break;

                case SkillSpawnPosition.Target:

                    if (info.Target == null)
                    {
                        // Without a target, the skill lands 7 units ahead of the user; for
                        // example, a user at the origin facing +z gives (0, 0, 7).
                        pos = info.User.Position + info.User.transform.forward * 7;
                    }
                    else
                    {
                        pos = info.Target.transform.position;
                    }

                    break;

                case SkillSpawnPosition.MountPoint:

                    pos = info.MountPoint.position;
                    break;


                case SkillSpawnPosition.Given:

                    pos = info.Position;
                    break;
            }

            return pos;
        }

        public static SkillBase SpawnSkill(SkillBase skillObject, SkillInfo info)
        {
            Vector3 pos = skillObject.GetSkillPos(info);

            Quaternion rot = skillObject.GetSkillRot(info, pos);

            var skillTransform = Pool.SpawnSkill(skillObject.gameObject, pos, rot);
            // Scale is reset to one on every spawn.
            skillTransform.transform.localScale = Vector3.one;
            SkillBase skill = skillTransform.GetComponent<SkillBase>();
            // Spawn clears skillInfo.AffectTargets, so the info must be stored before it is
            // called.
            skill.skillInfo = info;
            skill.Spawn();

            return skill;
        }

        public void Spawn()
        {
            if (doSkillSpawned != null)
            {
                doSkillSpawned();
                // AffectTargets is cleared only after the handlers run, and only when at least one
                // handler is subscribed; with none, the list keeps its contents.
                skillInfo.AffectTargets.Clear();
            }

        }

        /// <summary>
        /// Uses SkillFadeout.FadeOut when that component exists; otherwise calls DespawnImmediately
        /// with its default delay of zero.
        /// </summary>
        public void Despawn(float delay = 0)
        {
            if ( skillFadeout != null)
            {
                skillFadeout.FadeOut();
            }
            else
            {
                DespawnImmediately();
            }
        }

        public void DespawnImmediately(float delay = 0)
        {

            // Despawned handlers run before the pool takes the object back.
            if (doSkillDespawned != null)
            {
                doSkillDespawned();
            }

            Pool.DespawnSkill(transform, delay);
        }

        void OnTriggerEnter(Collider collider)
        {
            // Objects on the destructive-object layer also need a CharacterBase component to raise
            // the character event.
            if (collider.gameObject.layer == LayerManager.Ins.CharacterLayer
              || collider.gameObject.layer == LayerManager.Ins.DestructiveObject)
            {
                CharacterBase character = collider.GetComponent<CharacterBase>();

                if (doSkillTriggerEnterCharacter != null && character != null)
                {
                    //  can't attack death players || same team
                    if (character.characterHealth.IsAlive && character.characterHealth.Team != skillInfo.User.characterHealth.Team)
                    {
                        doSkillTriggerEnterCharacter(character);
                    }
                }
            }
            else if (collider.gameObject.layer == LayerManager.Ins.HitAbleLayer)
            {
                if (doSkillTriggerEnterWall != null)
                {
                    doSkillTriggerEnterWall(collider);
                }
            }
            else if ( collider.gameObject.layer == LayerManager.Ins.Ground)
            {
                if ( doSkillTriggerEnterGround != null )
                {
                    doSkillTriggerEnterGround();
                }
            }
        }

        /// <summary>
        /// A null character is not recorded, but the handler is still called with null.
        /// </summary>
        public void Affect(SkillAffectIndex index, CharacterBase character = null)
        {
            //  可以影响一个以上的目标
            if (character != null)
            {
                skillInfo.AffectTargets.Add(character);
            }

            // An index with no subscribers logs an error instead of throwing.
            if (doSkillAffectDic[index] != null)
            {
                doSkillAffectDic[index](character);
            }
            else
            {
                Debug.LogError(index.ToString() + " Affect is null");
            }
        }

    }

    /// <summary>
    /// Base for components that react to a SkillBase's events. skillBase is hidden in the
    /// inspector, and it must be set before a derived Awake subscribes through it.
    /// </summary>
    public class SkillEffectBase : MonoBehaviour
    {
        [HideInInspector]
        public SkillBase skillBase;
    }
}
