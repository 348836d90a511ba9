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

        /// <summary>
        /// Args override the inspector BuffTime and Value. The overwritten fields stay on this
        /// pooled component for later hits.
        /// </summary>
        protected virtual void HandleSkillAffect(CharacterBase character)
        {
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
