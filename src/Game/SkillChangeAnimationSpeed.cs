using UnityEngine;
using HeavyDutyInspector;

namespace Game
{
    public class SkillChangeAnimationSpeed : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;
        public float ChangeTime;
        public bool UseCurve;
        [HideConditional("UseCurve", false)]
        public float Speed;
        [HideConditional("UseCurve", true)]
        public AnimationCurve SpeedCurve;

        float timer;
        bool started;
        CharacterBase character;
        float originSpeed;

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += new SkillBase.OnSkillAffect(HandleSkillAffect);
        }

        void HandleSkillAffect(CharacterBase c)
        {
            started = true;
            timer = 0;
            character = c;
            // The animator speed is captured at the moment of the hit and restored when the change
            // ends.
            originSpeed = character.characterState.animator.speed;
        }

        void Update()
        {
            if (started && character != null)
            {
                timer += Time.deltaTime;

                if (!UseCurve)
                {
                    character.characterState.animator.speed = Speed;
                }
                else
                {
                    // The curve is sampled over 0 to 1. For example, with ChangeTime 2 and timer
                    // 0.5 it is sampled at 0.25.
                    character.characterState.animator.speed = SpeedCurve.Evaluate(timer / ChangeTime);
                }

                // Restores the captured speed once the time has passed.
                if (timer > ChangeTime)
                {
                    started = false;
                    timer = 0;
                    character.characterState.animator.speed = originSpeed;
                }
            }
        }
    }
}
