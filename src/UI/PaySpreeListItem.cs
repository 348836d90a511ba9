/*
 * Renders one gift pack card: its name, a hot tag, up to three reward icons with names and counts,
 * and its price. Clicks are reported by index to the OnItemClick callback set by the list. Select
 * and UnSelect only toggle the highlight frame; PaySpreeBoard decides which card is highlighted.
 */
using System;
using GameClient;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;
namespace UI
{
	public class PaySpreeListItem:BaseListItem,IPointerClickHandler
	{

		public Text Name;                     // 礼包的名字
		public Image[] RewardImg;             // 图片
		public Text[] RewardName;             // 名字
		public Text[] RewardCount;            // 数量
		public Text Money;                    // 花费
		public Action<int> OnItemClick;       // 点击函数
		public GameObject SelectMark;         // 选中框
		public GameObject isHot;              // 热门标签


		/// <summary>
		/// 设置礼包的信息
		/// </summary>
		public void UpdateInfo(SpreeData data,int index)
		{
			Name.text = data.SpreeName;
			// Clicks report Index, so it must match the pack's position in the board's data list.
			Index = index;
			if (data.IsHot)
			{
				isHot.SetActive(true);
			}
			else
				isHot.SetActive(false);
			//设置礼包内容
			SetRewardData(data);
			//测试用在支付之外的方式购买需要修改支付价格为0.1元
			if (data.CostInfo.PayValue==0)
			{
				Money.text = "0.1元";
			}
			else
				Money.text = data.CostInfo.PayValue+"元";
		}

		public void OnPointerClick (PointerEventData eventData)
		{
			
			AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
			// OnItemClick must be assigned before any click arrives; PaySpreeList sets it when it
			// creates the item.
			OnItemClick(Index);
		}

		/// <summary>
		/// 选中
		/// </summary>
		public void Select()
		{
			SelectMark.SetActive(true);
		}
		/// <summary>
		/// 取消选中
		/// </summary>
		public void UnSelect()
		{
			SelectMark.SetActive(false);
		}


		/// <summary>
		/// 设置内容
		/// </summary>
		void SetRewardData(SpreeData data)
		{
			// Only the first three rewards are shown, filling slots 0 to 2 of the image, name and
			// count arrays. A pack with two rewards leaves slot 2 untouched.
			for (int i = 0; i < data.Contents.Count; i++)
			{
				if (i > 2) //目前最多三种物品
				{
					return;
				}
				int itemid = data.Contents[i].ItemID;
				RewardName[i].text = Client.Item [itemid].Name;
				RewardCount[i].text = "x" + data.Contents[i].Amount;
				// Item types not listed keep whatever sprite the slot already had.
				switch (Client.Item [itemid].Type)
				{
				case ItemType.Diamond:
					RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Menu", "Icon_PayDiamond_Demain_3");
					break;
				case ItemType.Coin:
					RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Menu", "Icon_PayDiamond_Coin_4");
					break;
				case ItemType.MainWeapon:
					RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_ShopBoard_MainWeapon_" + itemid);
					break;
				case ItemType.SubWeapon:
				case ItemType.MagicWeapon:
					RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Skill_" + itemid);
					break;
				}
			}
		}
	}
}
