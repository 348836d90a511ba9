/*
 * Shows one hero's portrait, name, profile and unlock state in the shop, and lets the player buy
 * or equip that hero. UpdateInfo(HeroData) stores the hero and picks which price or
 * unlock-condition block to show. The parameterless UpdateInfo then relabels the equip button by
 * comparing against the player's current main hero. OnBuy and OnEquip build a fresh HeroInfo from
 * the stored hero and refresh this panel afterwards, so UpdateInfo(HeroData) must have run before
 * either button is used. Awake records the anchored position that OnDisable puts back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using GameClient;

namespace UI
{
	public class HeroDetail : MonoBehaviour
	{
		public Image Hero;                  //头像
		public Text Name;                   //名字
		public Text Profile;                //简介

		public Button Buy;                  //购买
		public Button Equip;                //装备
		//价格
		public GameObject PriceGO;
		public Image PriceImg;
		public Text PriceTxt;
		//故事解锁
		public GameObject UnlockConditionGO;
		public Text UnlockTxt;


		private HeroData Data;
		private HeroInfo info;
		private Vector3 position;
	
		public Action<HeroData>  OnHeroSelected;
		private GameObject effect;
		public Action OnBuyClick;
		public Action OnEquipeBtnClick;
		void Awake()
		{
			// Saved once so that OnDisable can undo any change to the panel's position made while
			// it was shown.
			position = transform.rectTransform().anchoredPosition;
			Equip.onClick.AddListener(OnEquip);
			Buy.onClick.AddListener(OnBuy);
		}

		private void OnDisable()
		{
			transform.rectTransform().anchoredPosition=position;
			if (effect != null)
			{
				Destroy(effect);
			}
		}


		/// <summary>
		/// 更新选中后的可展示数据
		/// </summary>
		public void UpdateInfo(HeroData data)
		{
			Data = data;
			Name.text = data.Name;
			Profile.text = "　　" + data.Abstract;
      

			// Unlocked heroes hide both the price block and the condition block. Otherwise the
			// unlock type decides what is shown, and only None re-enables equipping.
			if (Client.Hero.CheckHeroUnlock(Data))
			{
				PriceGO.SetActive(false);
				UnlockConditionGO.SetActive(false);
				Equip.interactable = true;
			}
			else
			{
				Equip.interactable = false;
				switch (data.UnlockType)
				{
				case HeroUnlockType.None:
					PriceGO.SetActive(false);
					UnlockConditionGO.SetActive(false);
					Equip.interactable = true;
					break;
				case HeroUnlockType.Coin:
					PriceGO.SetActive(true);
					UnlockConditionGO.SetActive(false);
					Equip.interactable = false;
					PriceImg.sprite = AtlasManager.GetSprite("Atlas_Menu", "Icon_ShopBoard_Coin");
					PriceTxt.text = data.UnlockValue.ToString();
					break;
				case HeroUnlockType.Diamond:
					PriceGO.SetActive(true);
					UnlockConditionGO.SetActive(false);
					Equip.interactable = false;
					PriceImg.sprite = AtlasManager.GetSprite("Atlas_Menu", "Icon_ShopBoard_Diamod");
					PriceTxt.text = data.UnlockValue.ToString();
					break;
				case HeroUnlockType.Story:
					PriceGO.SetActive(false);
					UnlockConditionGO.SetActive(true);
					UnlockTxt.text = data.UnlockDesc;
					Equip.interactable = false;
					break;
				case HeroUnlockType.Survial:

					PriceGO.SetActive(false);
					UnlockConditionGO.SetActive(true);
					// For survival unlocks, the required wave count comes from UnlockValue and is
					// placed inside a fixed sentence.
					UnlockTxt.text = "生存模式记录超过" + data.UnlockValue + "波怪物";
					Equip.interactable = false;
					break;
				}
			}



			// Runs last so that the already-equipped check can override the Equip.interactable
			// value set above.
			UpdateInfo();
		}
	  
		public void UpdateInfo()
		{

			// Compares by reference. For the main hero, equipping is disabled and the label marks
			// the hero as deployed. Otherwise only the label changes, and Equip.interactable keeps
			// the value set earlier.
			if (Data == Client.Player.MainHeroInfo.Data)
			{
				Equip.interactable = false;
				Equip.GetComponentInChildren<Text>().text = "已上阵";
			}
			else
			{
				Equip.GetComponentInChildren<Text>().text = "上阵";
			}
		}

		public void OnBuy()
		{
			new HeroInfo(Data, 1).BuyHero(b =>
			{

				if (b)
				{
					MainUIController.Instance.Show(TipType.Notice, "购买成功，获得 " + Data.Name);
					// Re-running the full update moves the panel to its unlocked layout, and
					// ShopTopBoard is asked to refresh as well.
					UpdateInfo(Data);
					ShopTopBoard.Ins.UpdateInfo();


				}
				else
				{
					// A failed purchase shows a shortage notice only for the Coin and Diamond
					// unlock types; other types show nothing.
					if (Data.UnlockType == HeroUnlockType.Coin)
						MainUIController.Instance.Show(TipType.Notice, "美元不足");
					else if (Data.UnlockType == HeroUnlockType.Diamond)
						MainUIController.Instance.Show(TipType.Notice, "钻石不足");

				}
			});
		}

		public void OnEquip()
		{
			AudioController.Instance.SetAudio(AudioName.Audio_Weapon_Equip, AudioState.Play);
			// The equip sound plays before this check, so it also plays when equipping is refused
			// during a game.
			if (Game.GameManager.isOnGame)
			{
				MainUIController.Instance.Show(TipType.Notice,"游戏过程中不可切换人物");
				return;
			}
			new HeroInfo(Data, 1).Euquip();
			UpdateInfo();

			ShopEquipBoard.instance.UpdateItemInfo();
			// Client.Save is called only after the equip and the UI refreshes.
			Client.Save();
		}
	}
}
