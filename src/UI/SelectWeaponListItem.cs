/*
 * One main-weapon icon in the equip shop's selection strip. A click on an unselected icon sets the
 * board's SelectIndex and notifies the list. UpdateWeaponInfo draws the icon only when
 * SelectWeaponType is MainWeapon. The selected item uses a separate select sprite, an orange tint
 * and 1.2x scale, while other items use the plain sprite at normal scale. The tag shows when the
 * weapon is equipped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameClient;
using UnityEngine.EventSystems;

namespace UI
{
	public class SelectWeaponListItem : BaseListItem,IPointerClickHandler
	{
		public Image weapon;
		public Image Select;
		public Image UnSelect;
		public Image Tag;
		public int WeaponID;

		[HideInInspector]
		public Action<int>  Onclick;

		Sprite sprite;
		//点击
		public void OnPointerClick(PointerEventData eventData)
		{
			if (Index != ShopEquipBoard.instance.SelectIndex)
			{
				AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
				ShopEquipBoard.instance.SelectIndex = Index;
				Onclick(Index);
			}
		}

      
        
		public void UpdateWeaponInfo(WeaponData data)
		{
			if (ShopEquipBoard.instance.SelectWeaponType == WeaponType.MainWeapon)
			{
				sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_ShopBoard_MainWeapon_" + WeaponID);
				weapon.sprite = sprite;
				if (Index != ShopEquipBoard.instance.SelectIndex)
				{

					weapon.color = Color.white;
					Select.gameObject.SetActive(false);
					UnSelect.gameObject.SetActive(true);
					// Scaling applies to the weapon image only, not to the whole item as in the
					// hero and skill items.
					weapon.transform.localScale = Vector3.one;
					if (data.MyWeaponInfo.Equiped)
					{
						Tag.gameObject.SetActive(true);
						Tag.color = Color.white;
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
					// Replaces the plain sprite set above with the selected variant.
					sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_ShopBoard_MainWeaponSelect_" + WeaponID);
					weapon.sprite = sprite;

                    weapon.transform.localScale = Vector3.one * 1.2f;
					if (data.MyWeaponInfo.Equiped)
					{
						Tag.gameObject.SetActive(true);
						Tag.color = new Color(1f, 0.65f, 0.11f);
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
