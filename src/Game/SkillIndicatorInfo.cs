/*
 * Serializable indicator settings for a skill: its type, radius, time and whether it is centered
 * on the user.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    [System.Serializable]
    public class SkillIndicatorInfo
    {
        public bool CenterOnUser;

        public SkillIndictorType Type = SkillIndictorType.None;

        public float Radius = 5f;

        public float IndicatorTime = 1f;
    }
}
