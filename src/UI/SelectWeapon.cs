/*
 * Builds the equip shop's selection strip for the category named by
 * ShopEquipBoard.instance.SelectWeaponType: heroes, main weapons, or skills and secondary weapons.
 * AddListItem reshapes the grid cells for that category and instantiates the matching prefab under
 * the scroll content. It gives the item its index and the list's click callback, then lets the
 * item draw itself; for any other category it returns null. The left and right buttons nudge the
 * horizontal scrollbar, and OnDisable restores the anchored position saved in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameClient;
using DG.Tweening;

using UnityEngine.EventSystems;

namespace UI
{
	public class SelectWeapon : BaseList
	{

		public GameObject SkillPrefab;
		public GameObject HeroPrefab;
		GridLayoutGroup gridLayout;
		private Vector3 position;
		public void Awake()
		{
			position = transform.rectTransform().anchoredPosition;
			// The grid must sit on the scroll content, because AddListItem rewrites its spacing
			// and cell size on every call.
			gridLayout = ScrollRect.content.GetComponent<GridLayoutGroup>();
		}
		/// <summary>
		/// 添加选中list
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="index">Index.</param>
		public override BaseListItem AddListItem(object obj, int index)
		{
			// obj is cast to the type the current category expects, so data from another category
			// throws InvalidCastException.
			if (ShopEquipBoard.instance.SelectWeaponType == WeaponType.Hero)
			{

				gridLayout.spacing = new Vector2(30, 0);
				gridLayout.cellSize = new Vector2(100, 90);
				HeroData data = (HeroData)obj;

				GameObject item = Instantiate(HeroPrefab);
				item.transform.SetParent(ScrollRect.content.transform);
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = Vector3.zero;
				SelectHeroListItem shopListItem = item.GetComponent<SelectHeroListItem>();
				// Index and HeroID are set before UpdateHeroInfo, which compares Index with
				// SelectIndex and builds the sprite name from HeroID.
				shopListItem.Index = index;
				shopListItem.Onclick = OnListItemClick;
				shopListItem.HeroID = data.ID;
				shopListItem.UpdateHeroInfo(data);
				return shopListItem;
			}
			else if (ShopEquipBoard.instance.SelectWeaponType == WeaponType.MainWeapon)
			{
				gridLayout.spacing = new Vector2(0, 0);
				gridLayout.cellSize = new Vector2(130, 120);
				WeaponData data = (WeaponData)obj;

				GameObject item = Instantiate(Prefab);
				item.transform.SetParent(ScrollRect.content.transform);
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = Vector3.zero;
				SelectWeaponListItem shopListItem = item.GetComponent<SelectWeaponListItem>();
				shopListItem.Index = index;
				shopListItem.Onclick = OnListItemClick;
				shopListItem.WeaponID = data.ID;
				shopListItem.UpdateWeaponInfo(data);
				return shopListItem;
			}
			else if (ShopEquipBoard.instance.SelectWeaponType == WeaponType.SecondaryWeapans || ShopEquipBoard.instance.SelectWeaponType == WeaponType.Implement)
			{
				gridLayout.spacing = new Vector2(30, 0);
				gridLayout.cellSize = new Vector2(100, 90);
				SkillData data = (SkillData)obj;

				GameObject item = Instantiate(SkillPrefab);
				item.transform.SetParent(ScrollRect.content.transform);
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = Vector3.zero;
				SelectSkillWeaponListItem shopListItem = item.GetComponent<SelectSkillWeaponListItem>();
				shopListItem.Index = index;
				shopListItem.Onclick = OnListItemClick;
				shopListItem.WeaponID = data.ID;
				shopListItem.UpdateWeaponInfo(data);
				return shopListItem;
			}
			return null;
		}

		private void OnDisable()
		{
			transform.rectTransform().anchoredPosition = position;
		}
		#region 点击技能滚轮 选中物品
		public void BtnLeft()
		{
			// Each press scrolls a quarter of the range. The scrollbar clamps its value to 0..1,
			// so 0.9 plus 0.25 ends at 1.
			ScrollRect.horizontalScrollbar.value -= 0.25f;
		}

		public void BtnRight()
		{
			
			ScrollRect.horizontalScrollbar.value += 0.25f;
		}
		#endregion

	}
}
