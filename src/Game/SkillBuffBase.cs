using UnityEngine;

namespace Game
{
    public class SkillBuffBase : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;
        public float BuffTime;
        public float Value;
        public BuffEffect Effect;

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += new SkillBase.OnSkillAffect(HandleSkillAffect);
        }

        float inspectorBuffTime;
        float inspectorValue;
        bool inspectorKept;

        /// <summary>
        /// Args override the inspector BuffTime and Value for one hit. The inspector values are
        /// kept at the first hit and put back before each later one, so a pooled component does
        /// not carry one cast's Args into a later cast without them.
        /// </summary>
        protected virtual void HandleSkillAffect(CharacterBase character)
        {
            if (!inspectorKept)
            {
                inspectorKept = true;
                inspectorBuffTime = BuffTime;
                inspectorValue = Value;
            }
            BuffTime = inspectorBuffTime;
            Value = inspectorValue;

            if (skillBase.skillInfo.Args != null)
            {
                if (skillBase.skillInfo.Args.Contains(SkillArgsType.ContinueTime))
                {
                    BuffTime = skillBase.skillInfo.Args.GetArgs(SkillArgsType.ContinueTime);
                }


                if (skillBase.skillInfo.Args.Contains(SkillArgsType.BuffValue))
                {
                    Value = skillBase.skillInfo.Args.GetArgs(SkillArgsType.BuffValue);
                }
            }
        }

    }
}
