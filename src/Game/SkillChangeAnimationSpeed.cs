/*
 * Changes the animator speed of characters the skill affects at AffectIndex for ChangeTime
 * seconds. Every hit restarts one shared timer for all recorded characters. Update sets each
 * recorded character either to the fixed Speed or to SpeedCurve sampled at timer over ChangeTime.
 * Once the timer passes ChangeTime, Update puts back each stored speed and forgets all characters.
 * Destroyed characters are skipped.
 */
using UnityEngine;
using System.Collections.Generic;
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
        Dictionary<CharacterBase, float> originSpeeds = new Dictionary<CharacterBase, float>();

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += new SkillBase.OnSkillAffect(HandleSkillAffect);
        }

        void HandleSkillAffect(CharacterBase character)
        {
            started = true;
            timer = 0;
            // Every character hit is kept with the animator speed it had at its first hit, and
            // each is restored when the change ends; a second hit during the change keeps the
            // speed from before the first.
            if (!originSpeeds.ContainsKey(character))
            {
                originSpeeds.Add(character, character.characterState.animator.speed);
            }
        }

        void Update()
        {
            if (started)
            {
                timer += Time.deltaTime;

                foreach (KeyValuePair<CharacterBase, float> origin in originSpeeds)
                {
                    CharacterBase character = origin.Key;
                    if (character == null)
                    {
                        continue;
                    }

                    if (!UseCurve)
                    {
                        character.characterState.animator.speed = Speed;
                    }
                    else
                    {
                        // The curve is read over 0 to 1 of the change. With ChangeTime 2 and timer
                        // 0.5, it is evaluated at 0.25.
                        character.characterState.animator.speed = SpeedCurve.Evaluate(timer / ChangeTime);
                    }

                    // On the final frame the new speed is set and then overwritten, so the stored
                    // speed is what remains.
                    if (timer > ChangeTime)
                    {
                        character.characterState.animator.speed = origin.Value;
                    }
                }

                if (timer > ChangeTime)
                {
                    started = false;
                    timer = 0;
                    originSpeeds.Clear();
                }
            }
        }
    }
}
