/*
 * One skill or secondary-weapon icon in the equip shop's selection strip. UpdateWeaponInfo draws
 * it only when the board's SelectWeaponType is Implement or SecondaryWeapans, and uses the same
 * skill sprite for both. The item at SelectIndex gets an orange tint and 1.2x scale; other items
 * are white at normal scale. The tag shows, tinted to match, when the skill is equipped; for any
 * other weapon type the item is left unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameClient;
using UnityEngine.EventSystems;

namespace UI
{
	public class SelectSkillWeaponListItem:BaseListItem,IPointerClickHandler
	{


		public Image weapon;
		public Image Select;
		public Image UnSelect;
		public Image Tag;
		public int WeaponID;
		[HideInInspector]
		public Action<int>  Onclick;
		Sprite sprite;
		public void OnPointerClick(PointerEventData eventData)
		{
			// Unlike the hero and main-weapon items, this click does not write SelectIndex itself.
			// Only the Onclick callback runs, and clicks on the current selection are ignored.
			if (Index != ShopEquipBoard.instance.SelectIndex)
			{
				AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
				Onclick(Index);
			}
		}


		public void UpdateWeaponInfo(SkillData data)
		{
			if (ShopEquipBoard.instance.SelectWeaponType == WeaponType.Implement)
			{
				// Both type branches set identical visuals; the split only limits drawing to these
				// two types.
				sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Skill_" + WeaponID);
				weapon.sprite = sprite;
				if (Index != ShopEquipBoard.instance.SelectIndex)
				{

					weapon.color = Color.white;
					Select.gameObject.SetActive(false);
					UnSelect.gameObject.SetActive(true);
					transform.localScale = Vector3.one;
					if (data.MySkillInfo.Equiped)
					{
						Tag.color = Color.white;
						Tag.gameObject.SetActive(true);
					}
					else
					{
						Tag.gameObject.SetActive(false);
					}

				}
				else
				{
					weapon.color = new Color(1f, 0.65f, 0.11f);
					Select.gameObject.SetActive(true);
					UnSelect.gameObject.SetActive(false);
					transform.localScale = Vector3.one * 1.2f;

					if (data.MySkillInfo.Equiped)
					{
						Tag.color = new Color(1f, 0.65f, 0.11f);
						Tag.gameObject.SetActive(true);
					} 
					else
					{
						Tag.gameObject.SetActive(false);
					}

				}
			}
			else if(ShopEquipBoard.instance.SelectWeaponType == WeaponType.SecondaryWeapans){
				sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Skill_" + WeaponID);
				weapon.sprite = sprite;
				if (Index != ShopEquipBoard.instance.SelectIndex)
				{

					weapon.color = Color.white;
					Select.gameObject.SetActive(false);
					UnSelect.gameObject.SetActive(true);
					transform.localScale = Vector3.one;

					if (data.MySkillInfo.Equiped)
					{
						Tag.color = Color.white;
						Tag.gameObject.SetActive(true);
					}
					else
					{
						Tag.gameObject.SetActive(false);
					}

				}
				else
				{
					weapon.color = new Color(1f, 0.65f, 0.11f);
					Select.gameObject.SetActive(true);
					UnSelect.gameObject.SetActive(false);
					transform.localScale = Vector3.one * 1.2f;

					if (data.MySkillInfo.Equiped)
					{
							
						Tag.color = new Color(1f, 0.65f, 0.11f);
						Tag.gameObject.SetActive(true);
					}
					else
					{
						Tag.gameObject.SetActive(false);
					}

				}
			}
		}

	}
}
