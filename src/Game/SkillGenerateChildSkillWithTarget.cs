/*
 * Spawns one child skill for each affected target, capped at MaxChildNumber, and can fan them out
 * around the user's facing. It only acts when the affect point fires without a character.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using System;

namespace Game
{
    /// <summary>
    /// 长出一个子技能
    /// </summary>
    public class SkillGenerateChildSkillWithTarget : SkillGenerateChildSkill
    {
        public int MaxChildNumber = 4;

        public bool UseTargetNumbers;

        /// <summary>
        /// 当生成每个子技能的时候转一个扇形角度
        /// </summary>
        public bool UseFanRoataion;

        Vector3 rot;

        protected override void HandleAffectSpawned(CharacterBase character)
        {
            if (character == null)
            {
                // The Offset is added here without rotation, unlike the base class.
                Vector3 pos = transform.position + Offset;
                List<CharacterBase> list = skillBase.skillInfo.AffectTargets;
                float startEuler = skillBase.skillInfo.User.transform.eulerAngles.y - 40;
                rot = skillBase.skillInfo.User.transform.eulerAngles;
                // An empty target list means no children are spawned.
                int count = list.Count < MaxChildNumber ? list.Count : MaxChildNumber;
                for (int i = 0; i < count; i++)
                {
                    int index = i % list.Count;
                    CharacterBase target = null;
                    if (index < list.Count)
                    {
                        target = list[index];
                    }
                    if (UseFanRoataion)
                    {
                        // Fan steps are 20 degrees, starting 40 to the left of the user's yaw.
                        // Four children face -40, -20, 0 and +20 relative to it.
                        rot.y = startEuler + i * 20;
                    }
                    SpawnChildSkill(pos, Quaternion.Euler(rot), target);
                }
            }
        }
    }
}
