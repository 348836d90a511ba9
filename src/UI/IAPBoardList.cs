/*
 * Declares the diamond shop list and its item view. Each item fills its texts from an IAPData and
 * loads the Atlas_Menu icon Icon_Diamond_ plus the item ID, with all IDs above 4 sharing one icon.
 */
using UnityEngine;
using UnityEngine.UI;
using GameClient;
using System;
using UnityEngine.EventSystems;
using UI;

namespace UI
{
	public class IAPBoardList : BaseList
	{
		public GameObject ListItem;

		public override BaseListItem AddListItem(object obj, int index)
		{
			return null;
		}
	}

	public class IAPBoardListItem : BaseListItem, IPointerClickHandler
	{
		public Text		Price;
		public Text     Title;
		public Text DiamondCount;
		public IAPData Data;
		public Image	Icon;

		public void UpdateListItemData(IAPData data, int index)
		{
			Data = data;
			Title.text = this.Data.Name;
			Price.text = this.Data.Price.ToString();
			DiamondCount.text = this.Data.Amount.ToString();
			int id = Data.ID;
			Index = index;
			// E.g. ID 6 loads Icon_Diamond_4, while ID 3 keeps Icon_Diamond_3.
			if (Data.ID > 4)
			{
				id = 4;
			}
			Icon.sprite = AtlasManager.GetSprite("Atlas_Menu","Icon_Diamond_" + id);
		}

		public void OnPointerClick(PointerEventData eventData)
		{
		}
	}
}
