/*
 * Holds one skill's prefab, animation setup and cooldown. Init fills it from client skill info,
 * StartCD and UpdateCD run a countdown, and GetCDFloatVal reports how much is left.
 */
using UnityEngine;

namespace Game
{
	[System.Serializable]
	public class CharacterSkillSlot
	{
		public SkillBase Skill = null;
		public int AnimationIndex = 0;
		public bool MoveAble = false;
		public bool IsPassive = false;
		public int AnimatorActiveParam = 0; //  索引
		public float CD = 0;	//  CD

        [SerializeField]
        float CurrentCD = 0;
		[System.NonSerialized]
		public bool isCD = false;	//  是否在CD中

        [System.NonSerialized]
        public string Icon; //  技能图标
        [HideInInspector]
        public GameClient.SkillInfo SkillInfo;

        [System.NonSerialized]
	    public int SkillButtonIndex;
        [System.NonSerialized]
        public int SkillUseIndex;

		[System.NonSerialized]
        public SkillArgs Args;

		public void Init(GameClient.SkillInfo info)
		{
            // A missing prefab is logged, but the remaining fields are still filled, leaving Skill
            // null.
            Skill = GameClient.Client.Skill.GetPreloadSkill("skill/"+info.Data.Prefab);
            if (Skill == null)
            {
                Debug.LogError("[Game] Can not fount skill prefab " + info.Data.Prefab);
            }
			CD = info.Data.CDTime;
            SkillInfo = info;
            Args = info.Args;
            IsPassive = info.Data.IsPassive;
            AnimationIndex = info.Data.AnimationIndex;
            Icon = "Icon_Skill_" + info.Data.ID;
            MoveAble = info.Data.MoveAble;
		}

		public void StartCD()
		{
			isCD = true;
			// UpdateCD counts CurrentCD down from here each frame.
			CurrentCD = CD;
		}

		public void UpdateCD()
		{
			if (isCD)
			{
				CurrentCD -= Time.deltaTime;
				if (CurrentCD <= 0)
				{
					isCD = false;
				}
			}
		}

		/// <summary>
		/// Fraction remaining, from 1 to 0; a CD of 4 after 1 second gives 0.75.
		/// </summary>
		public float GetCDFloatVal()
		{
			return CurrentCD / CD;
		}
	}
}
