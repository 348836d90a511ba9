/*
 * Displays the purchasable gift packs as a horizontal list and moves the selection with pointer
 * clicks, submit events and left/right move events. Awake sizes the scroll content from the pack
 * count, and OnEnable rebuilds the items one frame later. selectIndex keeps the highlighted pack
 * across rebuilds. Clicking or submitting either opens a confirm dialog or charges the cost
 * directly and grants the contents; for single-purchase packs it also records the purchase and
 * rebuilds the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameClient;
using UnityEngine;
using UnityEngine.EventSystems;
using XPlugin.Security;

namespace UI
{
	public class PaySpreeBoard:MonoBehaviour,ICancelHandler,ISubmitHandler,IMoveHandler
	{
		public PaySpreeList PaySpreeList;          //包括 贝壳和 钻石的礼包跳转列表
		List<SpreeData> spreeDatas;
		List<PaySpreeListItem> paySpreeListItems=new List<PaySpreeListItem>();
		RectTransform panel;
		float Height;
		
		int selectIndex=0;
		public void Awake()
		{

			PaySpreeList.OnListItemClick+=PaySpreeListOnClick;
			spreeDatas = Client.Spree.GetAllSpreeData();
			panel = PaySpreeList.ScrollRect.content;
			Height = panel.rect.height;
			// Each pack gets 600 units of width, plus 100 units overall; for example, 3 packs give
			// 1900. The height keeps the content's original value.
			panel.sizeDelta = new Vector2(spreeDatas.Count * 600 + 100, Height);

		}

		public void OnEnable()
		{
			StartCoroutine(UpdateInfo());
		}

		//保证每次都选中一个，防止遥控器和摇杆不同步，这样会出错
		void Update()
		{
			// The board takes selection back only while no dialog is open, so an open dialog keeps
			// its own focus.
			if(!EventSystem.current.alreadySelecting&&EventSystem.current.currentSelectedGameObject!=this.gameObject&&MainUIController.Instance.CurrentDialogType==DialogType.None){
				EventSystem.current.SetSelectedGameObject(this.gameObject);
			}
		}

		public IEnumerator UpdateInfo()
		{

			spreeDatas = Client.Spree.GetAllSpreeData();
			// Waits one frame before clearing and re-adding the items.
			yield return 0;
			PaySpreeList.RemoveAll();
			paySpreeListItems.Clear();
			for (int i = 0; i < spreeDatas.Count; i++)
			{
			
				var listItem = PaySpreeList.AddListItem(spreeDatas[i], i) as PaySpreeListItem;
				paySpreeListItems.Add(listItem);
			}
			// Restores the highlight at the kept selectIndex, which must still be lower than the
			// new item count.
			SelectItem(selectIndex);
		}

		public void PaySpreeListOnClick(int index)
		{
			
			var data = spreeDatas[index];
			if (data != null)
			{
				UIInfo.SelectBuySpree = data;
				// When confirmation is required, this only opens the CheckIsBuySpree dialog; no
				// cost is charged here.
				if (Client.Spree.ShouldConfirm)
				{
					MainUIController.Instance.Show(DialogType.CheckIsBuySpree);
				}
				else
				{
				data.CostInfo.Cost((Action<bool>)(b =>
				{
					if (b)
					{
						UIInfo.RewardItems = data.Contents;
						AudioController.Instance.SetAudio(AudioName.Audio_Buy, AudioState.Play);
						Client.Spree.GetAllReward(data.Contents);
						// Single-purchase packs are marked in PlayerPrefsAES under a key built
						// from the pay code, and the list is then rebuilt from fresh
						// GetAllSpreeData.
						if (!data.IsBuyMore)
						{
							PlayerPrefsAES.SetInt("HasBuySpree" + data.CostInfo.PayCode, 1);
							StartCoroutine(UpdateInfo());
						}
						
					}

				}));
				}
			}
			// The highlight moves to the clicked item no matter which branch above ran.
			SelectItem(index);
		}

		public void OnSubmit (BaseEventData eventData)
		{
			PaySpreeListOnClick(selectIndex);
		}

		public void OnMove (AxisEventData eventData)
		{
			int index=selectIndex;
			// Up and Down moves are ignored.
			switch (eventData.moveDir)
			{ 
			case MoveDirection.Right:
				index=index+1;
				// Moving right past the last pack wraps to 0, and moving left from 0 wraps to the
				// last pack; for example, with 4 packs, left from 0 selects 3.
				index=  index>=spreeDatas.Count?0:index;
				SelectItem(index);
				break;
			case MoveDirection.Left:
				index=index-1;
				index=  index<0?spreeDatas.Count-1:index;
				SelectItem(index);
				break;
			}
		}

		public void SelectItem(int i)
		{
			selectIndex = i;
			// Clears the mark on every other item, then marks the chosen one. i must be a valid
			// index into paySpreeListItems.
			for (int j = 0; j < paySpreeListItems.Count; j++)
			{
				if(j!=selectIndex)
					paySpreeListItems[j].UnSelect();
			}
			paySpreeListItems[selectIndex].Select();
		}
		public void OnCancel (BaseEventData eventData)
		{
			// Cancel only plays the close sound; nothing here closes the board.
			AudioController.Instance.SetAudio(AudioName.Audio_Button_Close, AudioState.Play);
		}
	}
}
