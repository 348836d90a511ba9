/*
 * Spawns a child skill each time the chosen affect point fires, with no once-only guard. The child
 * gets the affected character's mount point for MP and the parent's user, target and arguments.
 */
using UnityEngine;

namespace Game
{
    public class SkillGenerateChildSkillAtMountPoint : SkillEffectBase
    {
        /// <summary>
        /// 效果生效时机
        /// </summary>
        public SkillAffectIndex AffectIndex;
        public SkillBase skill;

        public MountPointType MP;

        protected void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += HandleAffectSpawned;
        }

        protected virtual void HandleAffectSpawned(CharacterBase character)
        {
            // The child starts at this object's position with no rotation.
            SkillInfo info = skillBase.skillInfo;
            //生成子技能
            SkillInfo childInfo = new SkillInfo(transform.position, Quaternion.identity, character.characterSkill.MpDict[MP], info.User, info.Target,
                info.IsNormalAttack, info.Args, LayerManager.Ins.CharacterLayer, info.IsRemoteAttack);
            SkillBase.SpawnSkill(skill, childInfo);
        }
    }
}
