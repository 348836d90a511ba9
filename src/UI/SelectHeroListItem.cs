/*
 * One hero icon in the equip shop's selection strip. Clicking an unselected icon makes it the
 * board's selected index and notifies the list. UpdateHeroInfo draws the icon highlighted (orange
 * tint, 1.2x scale) when its Index equals ShopEquipBoard's SelectIndex, and plain otherwise. It
 * shows the tag when the icon's hero is the player's main hero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameClient;
using UnityEngine.EventSystems;

namespace UI
{
	public class SelectHeroListItem : BaseListItem,IPointerClickHandler
	{
		public Image Hero;                  //头像
		public Image Select;
		public Image UnSelect;
		public Image Tag;                   //选中选中标记
		public int HeroID;                             
		[HideInInspector]
		public Action<int>  Onclick;

		//点击
		public void OnPointerClick(PointerEventData eventData)
		{
			// Clicks on the icon that is already selected are ignored, so neither the sound nor
			// the callback fires.
			if (Index != ShopEquipBoard.instance.SelectIndex)
			{
				AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
				ShopEquipBoard.instance.SelectIndex = Index;
				// SelectIndex is written before the callback, so anything the callback redraws
				// already sees the new selection.
				Onclick(Index);
			}
		}

		/// <summary>
		/// 更新英雄的显示状态
		/// </summary>
		public void UpdateHeroInfo(HeroData data)
		{
			Hero.sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Hero_Store_" + HeroID);

			if (Index != ShopEquipBoard.instance.SelectIndex)
			{
				Hero.color = Color.white;
				Select.gameObject.SetActive(false);
				UnSelect.gameObject.SetActive(true);
				transform.localScale = Vector3.one;

				if (data == Client.Player.MainHeroInfo.Data)
				{
					Tag.gameObject.SetActive(true);
					Tag.color = Color.white;
				}
				else
					Tag.gameObject.SetActive(false);
			}
			else
			{
				Hero.color = new Color(1f, 0.65f, 0.11f);
				Select.gameObject.SetActive(true);
				UnSelect.gameObject.SetActive(false);
				Hero.sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Hero_Store_" + HeroID);
				transform.localScale = Vector3.one * 1.2f;
				if (data == Client.Player.MainHeroInfo.Data)
				{
					Tag.gameObject.SetActive(true);
					Tag.color = new Color(1f, 0.65f, 0.11f);
				}
				else
					Tag.gameObject.SetActive(false);
			}

		}

	}
}
