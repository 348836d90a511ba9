/*
 * When the skill affects a character at AffectIndex, starts that character's material buff with
 * the set duration, material, fade-out time and curve; the handler is subscribed in Awake.
 */
using UnityEngine;

namespace Game
{
    public class SkillBuffAddMaterial : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;
        public float Time;
        public Material Material;
        public AnimationCurve FadeOutCurve;
        public float FadeOutTime;

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += new SkillBase.OnSkillAffect(HandleSkillAffect);
        }

        protected void HandleSkillAffect(CharacterBase character)
        {
            character.characterBuff.buffAddMaterial.Start(Time, Material, FadeOutTime, FadeOutCurve);
        }

    }
}
