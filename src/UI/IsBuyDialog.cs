/*
 * Confirms a diamond purchase: each enable shows the quoted name of the IAP item at index
 * UIInfo.SelectCPayItemID, and Ensure charges it, crediting diamonds and refreshing the top bar
 * only on success.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GameClient;
using System.Collections.Generic;
using UnityEngine.UI;
using UI;

namespace UI
{
	public class IsBuyDialog : MonoBehaviour
	{
		public Text	Name;
		public Button cancel;
		public Button ensure;
		private List<IAPData> datas;
		private int index;
		private IAPData data;

		public void Awake()
		{
			cancel.onClick.AddListener(CancelButton);
			ensure.onClick.AddListener(EnsureButton);
			datas = Client.IAP.GetAllIAPData();
		}

		public void OnEnable()
		{
			index = UIInfo.SelectCPayItemID;
			data = datas[index];
			Name.text = "\"" + data.Name + "\"";
		}
		
		public void CancelButton()
		{
		}

		public void EnsureButton()
		{
			// Captured locally so the callback credits the item shown when pressed, even if a
			// later enable replaces data.
			IAPData selected = data;
			selected.CostInfo.Cost((b) => {
				if (b)
				{
					Client.ModPlayer.Player.GetDiamond(selected.Amount);
					GameTopBoard.Instance.UpdateDiamondNumber();
				}
			});
			MainUIController.Instance.MenuBackButton();
		}
	}
}
