/*
 * Spawns one child skill when the chosen affect point first fires after each enable. The child
 * appears at an offset from this object or at the skill's target. SpawnChildSkill builds the
 * child's SkillInfo from the parent's and is shared by subclasses that spawn many children.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 长出一个子技能
    /// </summary>
    public class SkillGenerateChildSkill : SkillEffectBase
    {
        /// <summary>
        /// 效果生效时机
        /// </summary>
        public SkillAffectIndex AffectIndex;
        public SkillBase skill;

        /// <summary>
        /// 生成在目标的位置，而非生成者的信息
        /// </summary>
        public bool AtTarget;

        /// <summary>
        /// 生成子技能的偏移
        /// </summary>
        [HeavyDutyInspector.HideConditional("AtTarget", false)]
        public Vector3 Offset;

        protected bool affected;

        void OnEnable()
        {
            // Resetting here allows one more child after each re-enable.
            affected = false;
        }

        protected void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += HandleAffectSpawned;
        }

        protected virtual void HandleAffectSpawned(CharacterBase character)
        {
            if (!affected)
            {
                Vector3 pos = transform.position + transform.rotation * Offset;
                // Falls back to the offset position when there is no target.
                if (AtTarget && skillBase.skillInfo.Target != null)
                {
                    pos = skillBase.skillInfo.Target.Position;
                }
                SpawnChildSkill(pos, Quaternion.identity);
                affected = true;
            }
        }

        protected void SpawnChildSkill(Vector3 pos, Quaternion rot, CharacterBase target = null)
        {
            // A passed target wins; otherwise the child keeps the parent's target.
            CharacterBase childTarget = null;
            if (target != null)
            {
                childTarget = target;
            }
            else
            {
                childTarget = skillBase.skillInfo.Target;
            }
            SkillInfo info = skillBase.skillInfo;
            //生成子技能
            SkillInfo childInfo = new SkillInfo(pos, rot, transform, info.User, childTarget,
                info.IsNormalAttack, info.Args, LayerManager.Ins.CharacterLayer, info.IsRemoteAttack);
            // The ground indicator is shown at the spawn point, using the child skill's own
            // indicator settings.
            if (skill.IndicatorInfo.Type != SkillIndictorType.None)
            {
                SkillIndictor.ShowIndictor(skill.IndicatorInfo.Type, skill.IndicatorInfo.Radius, pos, skill.IndicatorInfo.IndicatorTime);
            }
            SkillBase.SpawnSkill(skill, childInfo);
        }
    }
}
