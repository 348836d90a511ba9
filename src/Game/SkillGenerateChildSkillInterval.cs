/*
 * Spawns ChildSkillCount child skills in timed waves instead of a single one, reusing the parent's
 * SpawnChildSkill. An affect trigger resets the counters and starts the waves. Update then fires a
 * wave of up to OnceCount children each time GenerateInverval passes. Each child's position and
 * rotation can be randomized, or its position cycled through fixed offsets.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;

namespace Game
{
    /// <summary>
    /// 长出一堆子技能，周期性创建
    /// </summary>
    public class SkillGenerateChildSkillInterval : SkillGenerateChildSkill
    {
        /// <summary>
        /// 子弹数量
        /// </summary>
        public int ChildSkillCount;
        /// <summary>
        /// 每过多少时间发射一波子技能
        /// </summary>
        public float GenerateInverval;
        /// <summary>
        /// 每波发射几个子技能
        /// </summary>
        public int OnceCount=2;

        public bool RandomPosition;
        /// <summary>
        /// 发射的技能有多大机率相隔一定距离
        /// </summary>

        [HeavyDutyInspector.HideConditional("RandomPosition", true)]
        public Vector3 MinPosition;

        [HeavyDutyInspector.HideConditional("RandomPosition", true)]
        public Vector3 MaxPosition;

        public bool RandomRotation;
        /// <summary>
        /// 发射的技能有多大机率相隔一定角度
        /// </summary>
        [HeavyDutyInspector.HideConditional("RandomRotation", true)]
        public Vector3 MinRotation;

        [HeavyDutyInspector.HideConditional("RandomRotation", true)]
        public Vector3 MaxRotation;

        /// <summary>
        /// SpecificOffsets must hold at least one entry when this is on, since the index is taken
        /// modulo its count.
        /// </summary>
        public bool UseSpecificOffsets;
        /// <summary>
        /// 指定发射子技能的坐标点
        /// 当指定了的时候循环发射子技能，而不是每次发射所有子技能坐标
        /// </summary>
        [HeavyDutyInspector.HideConditional("UseSpecificOffsets", true)]
        public List<Vector3> SpecificOffsets;

        float invervalTimer;
        int generatedCount;
        Vector3 startCenter;
        bool started;

        /// <summary>
        /// Re-enabling stops the waves until the next affect trigger.
        /// </summary>
        void OnEnable()
        {
            invervalTimer = 0;
            generatedCount = 0;
            started = false;
        }

        /// <summary>
        /// Each trigger restarts the count from zero, unlike the base class, which spawns only once
        /// per enable.
        /// </summary>
        protected override void HandleAffectSpawned(CharacterBase character)
        {
            invervalTimer = 0;
            generatedCount = 0;
            started = true;
        }

        void Update()
        {
            if (!started)
                return;
            // The last wave stops at the total. Example: ChildSkillCount 5 with OnceCount 2
            // spawns 2, 2 and 1.
            if (generatedCount < ChildSkillCount)
            {
                invervalTimer += Time.deltaTime;
                // The first wave comes only after a full interval, not at the trigger itself.
                if (invervalTimer > GenerateInverval)
                {
                    invervalTimer = 0;
                    for (int i = 0; i < OnceCount && generatedCount < ChildSkillCount; i++)
                    {
                        // The centre is recomputed for each child, so each child follows this
                        // object's current position and rotation.
                        startCenter = transform.position + transform.rotation * Offset;
                        if (AtTarget && skillBase.skillInfo.Target != null)
                        {
                            startCenter = skillBase.skillInfo.Target.Position;
                        }

                        // Random and fixed offsets exclude each other: with both flags set,
                        // neither is applied.
                        if (RandomPosition && !UseSpecificOffsets)
                        {
                            startCenter.x = startCenter.x + Random.Range(MinPosition.x, MaxPosition.x);
                            startCenter.y = startCenter.y + Random.Range(MinPosition.y, MaxPosition.y);
                            startCenter.z = startCenter.z + Random.Range(MinPosition.z, MaxPosition.z);
                        }

                        // Without RandomRotation the child gets no rotation at all, not this
                        // object's rotation. With it, the random angles are added to this object's
                        // Euler angles.
                        Vector3 rand = Vector3.zero;

                        if (RandomRotation)
                        {
                            rand.x = transform.eulerAngles.x + Random.Range(MinRotation.x, MaxRotation.x);
                            rand.y = transform.eulerAngles.y + Random.Range(MinRotation.y, MaxRotation.y);
                            rand.z = transform.eulerAngles.z + Random.Range(MinRotation.z, MaxRotation.z);
                        }

                        if (UseSpecificOffsets && !RandomPosition)
                        {
                            // Offsets cycle by the running count: three offsets and five children
                            // use offsets 0, 1, 2, 0, 1.
                            startCenter += transform.rotation * SpecificOffsets[generatedCount % SpecificOffsets.Count];
                        }

                        generatedCount++;

                        SpawnChildSkill(startCenter, Quaternion.Euler(rand));
                    }
                }
            }
        }

        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position + transform.rotation * Offset, 0.3f);
            // Yellow cubes mark each fixed offset around the red base point.
            if (SpecificOffsets != null && SpecificOffsets.Count > 0)
            {
                Vector3 offset;
                for (int i = 0; i < SpecificOffsets.Count; i++)
                {
                    offset = transform.position + transform.rotation * Offset;
                    offset += transform.rotation * SpecificOffsets[i];
                    Gizmos.color = Color.yellow;
                    Gizmos.DrawCube(offset, Vector3.one * 0.5f);
                }
            }
        }
    }
}
