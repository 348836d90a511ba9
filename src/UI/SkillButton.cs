/*
 * Binds one skill slot to a button: InitSkillButton stores the slot and sets icon, index and count
 * display, and Update mirrors the slot's cooldown in the Mask fill. A click fires the skill only
 * while a main hero exists, is not rolling, the slot is not cooling down and no skill is in use.
 * Sub-weapon skills spend charges: the click runs OnButton, then uses one charge, refreshes count
 * and shadow, and reports the item use to analytics, but only when a charge remained.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	public class SkillButton : MonoBehaviour
	{
		public Image			Icon;		// 技能图标
		public Image			Mask;		// CD期间遮罩
		public Text				Number;		// 技能数量
		public Text				Price;		// 技能价格（嘛类型必须）
		public Image			Shadow;		// 无技能阴影
		public Action			OnButton;	// 消息回调
		[HideInInspector]
		public int				SkillIndex;	// 技能在技能槽位置（0-1-2）
		private Button			skillButton;// 技能按钮
		private Game.CharacterSkillSlot slot;	// 技能结构数据

		public void Awake()
		{
			skillButton = GetComponent<Button>();
			skillButton.onClick.AddListener(OnButtonClick);
		}
		
		public void OnButtonClick()
		{	
			// 如果没死或者有技能或者不在冷却中
			if(Game.Hero.MainHero != null && !Game.Hero.MainHero.characterState.IsCurrentState(FSM.State.Rolling)
				&& !slot.isCD && !Game.Hero.MainHero.characterSkill.UsingSkill)
			{
				// 如果技能是英雄的副武器（HeroSubWeapon）
				if (slot.SkillInfo.Data.Type == GameClient.SkillType.HeroSubWeapon)
				{
					if (OnButton != null)
					{
						OnButton();
					}

					// OnButton has already run at this point, so it fires even when no charges are
					// left.
					if (slot.SkillInfo.Number > 0)
					{
						slot.SkillInfo.Use();
						UpdateButtonInfo();
						Game.UIInterface.CharacterSkill(SkillIndex);
						TalkingDataAnalytics.ItemUse(slot.SkillInfo.Data.Name);
					}
				}
				else
				{
					Game.UIInterface.CharacterSkill(SkillIndex);
				}
			}

		}
		
		public void InitSkillButton(Game.CharacterSkillSlot skillSlot)
		{
			slot = skillSlot;
			this.Icon.sprite =  AtlasManager.GetSprite("Atlas_Game", skillSlot.Icon);
			
			if(slot.SkillInfo.Data.Type == GameClient.SkillType.HeroSubWeapon)
			{
				Number.text = slot.SkillInfo.Number.ToString();
				if(slot.SkillInfo.Number == 0)
				{
					Shadow.gameObject.SetActive(true);
				}
				else if(slot.SkillInfo.Number > 0)
				{
					Shadow.gameObject.SetActive(false);
				}
			}

			Mask.fillAmount = 0;
			gameObject.SetActive(true);

			// Taken from the slot, so any value set beforehand is overwritten.
			SkillIndex = slot.SkillUseIndex;
		}
		
		public void UpdateButtonInfo()
		{
			if(slot.SkillInfo.Data.Type == GameClient.SkillType.HeroSubWeapon)
			{
				Number.text = slot.SkillInfo.Number + "";
				if(slot.SkillInfo.Number == 0)
				{
					Shadow.gameObject.SetActive(true);
				}
				else if(slot.SkillInfo.Number > 0)
				{
					Shadow.gameObject.SetActive(false);
				}
			}
		}

		void Update()
		{
			// Skips work until InitSkillButton has supplied a slot.
			if(slot == null)
			{
				return;
			}

			// cd时间这里调用
			if(slot.isCD)
			{
				Mask.fillAmount = slot.GetCDFloatVal();
			}
			else
			{
				Mask.fillAmount = 0;
			}
		}
	}
}
