/*
 * Drives the defeat screen. Each enable prices a revive from the death count, decides whether
 * diamonds must be bought first, and starts a countdown after which the close button appears.
 * Revive requests from the button, submit or joystick all end in RestartGame, which either spends
 * diamonds to revive in place or resets to the save point. The static Ins is set in Awake so other
 * boards can trigger restarts.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using GameClient;
using System.Collections.Generic;
using UI;

namespace UI
{
	public class GameFailureBoard : MonoBehaviour,ISubmitHandler
	{
		public static GameFailureBoard Ins;	//唯一对象

		public Text BtnRevive;	// 复活按钮文本
		public Text BuyTip;		// 需要购买提示
		public Text OwnDiamond;	// 拥有多少钻石
		public GameObject BtnClose;	// 关闭按钮
		public GameObject DiamondIcon;	// 钻石图标

		public float showTime;	// 关闭按钮映入时间
		public Image Forceground;	// 倒计时
		public Text content;	// 倒计时剩余数字

		private float time;	// 时间计时
		private bool IsCountDown;	//倒计时中的
		private bool IsBuy;	// 是否需要购买
		private int needDiamond; // 复活多少钱

		private void Awake()
		{
			Ins = this;
		}

		public void OnEnable()
		{	
			BtnClose.SetActive(false);

			// A DeadCount of -1 makes this revive free.
			if (Game.GameManager.Ins.DeadCount == -1)
			{
				needDiamond = 0;
			}
			else
			{
				// Cost doubles per counted death: counts 0, 1, 2 and 3 give 10, 20, 40 and 80, and
				// the cap holds it at 80 afterwards.
				needDiamond = 10 * (int)Mathf.Pow(2, Game.GameManager.Ins.DeadCount);
				if (needDiamond > 80)
					needDiamond = 80;
			}
			// Incremented after pricing, so the next defeat is priced one step higher.
			Game.GameManager.Ins.DeadCount++; 

			OwnDiamond.text = "拥有" + Client.Player.Diamond;
			if (needDiamond > (int)Client.Player.Diamond)	//如果拥有的钻石小于复活所需钻石
			{
				IsBuy = true;
				string words = UIInfo.isRevive ? " 原地复活" : " 立即购买";
				if (needDiamond == 0)
				{
					DiamondIcon.SetActive(false);
					BtnRevive.text = words;
				}
				else
				{
					DiamondIcon.SetActive(true);
					BtnRevive.text = needDiamond + words;
				}
				
				// Looks up a purchase covering only the shortfall, e.g. a cost of 40 with 15 owned
				// asks for 25 diamonds.
				UIInfo.SelectBuyDiamond = Client.IAP.GetIAPDataByDiamond(needDiamond - (int)Client.Player.Diamond);
				BuyTip.text = "花费" + UIInfo.SelectBuyDiamond.CostInfo.PayValue + "元购买" + UIInfo.SelectBuyDiamond.Amount + "钻石";
			}
			else
			{	
				IsBuy = false;
				if (needDiamond == 0)
				{
					DiamondIcon.SetActive(false);
					BtnRevive.text = " 原地复活";
				}
				else
				{
					DiamondIcon.SetActive(true);
					BtnRevive.text = needDiamond + " 原地复活";
				}
				BuyTip.text = string.Empty;
			}

			time = 0;
			IsCountDown = true;
		}

		void Update()
		{
			// Re-selects the board every frame while no dialog is open, so OnSubmit keeps
			// receiving submit input.
			if ( !EventSystem.current.alreadySelecting )
			{
				if( EventSystem.current.currentSelectedGameObject != this.gameObject  && MainUIController.Instance.CurrentDialogType == DialogType.None)
				{
					EventSystem.current.SetSelectedGameObject( this.gameObject );
				}
			}

			// Joystick button 0 goes back to the save point, while submit revives in place.
			if (Input.GetKeyDown(KeyCode.JoystickButton0) && MainUIController.Instance.CurrentDialogType == DialogType.None)
			{
				RestartGame(ReviveType.SavePoint);
			}

			if (IsCountDown) 
			{
				Debug.Log("==> count down");
				if (time < showTime)
				{
					time += Time.deltaTime;
					Forceground.fillAmount = 1 - time / showTime;
					// Shows whole seconds rounded up; with showTime 5 and 1.2 s elapsed, (int)(3.8
					// + 1) shows 4.
					content.text = ((int)(showTime - time + 1)).ToString();
				}
				else
				{
					BtnClose.SetActive(true);
					IsCountDown = false;
				}
			}
		}

		public void OnBtnReviveClick()
		{
			IsCountDown = false;	// 倒计时关闭

			if (IsBuy) 
			{				
				// Only a successful payment credits the bought diamonds and, 0.1 s later via
				// DelayRestart, spends them on the revive.
				UIInfo.SelectBuyDiamond.CostInfo.Cost((b) => {
					if (b)
					{
						Client.ModPlayer.Player.GetDiamond(UIInfo.SelectBuyDiamond.Amount);
						StartCoroutine(DelayRestart());
					}
				});
			}
			else
			{
				RestartGame(ReviveType.CurrentPlace);
			}
		}

		private IEnumerator DelayRestart()
		{
			yield return new WaitForSeconds(0.1f);
			RestartGame(ReviveType.CurrentPlace);
		}

		public void OnBtnCloseClick()
		{
			Client.Game.CloseGame();
			MainUIController.Instance.ExitGame(UIBackType.Main);
		}

		/// <summary>
		/// Restarts the countdown without resetting time, continuing from where the revive button
		/// stopped it.
		/// </summary>
		public void ResumeCountDown()
		{
			IsCountDown = true;
		}

		public void OnSubmit(BaseEventData eventData)	//选中按钮 由确认按钮
		{	
			if (MainUIController.Instance.CurrentDialogType == DialogType.None)
			{
				RestartGame(ReviveType.CurrentPlace);
			}
		}

		/// <summary>
		/// 重新开始游戏
		/// </summary>
		/// <param name="type">重新开始模式</param>
		public void RestartGame(ReviveType type)
		{
			// 当前位置复活
			if (type == ReviveType.CurrentPlace)
			{
				// When UseDiamond reports failure nothing happens and the board stays up.
				Client.Player.UseDiamond(needDiamond, (t) => {
					if (t)
					{
						Game.UIInterface.ReviceHero();
						Game.OBROBEXLuminanceHolder.ins.StartAnim(Game.GameManager.Ins.ReviveColorCure, 2f, true);
						MainUIController.Instance.MenuBackButton();
						MainUIController.Instance.Show(MenuType.Game);
					}
					else
					{
					}
				});

				
				GamePlayBoard.Ins.UpdateCoin();
				GamePlayBoard.Ins.UpdateDiamond();
			}
			else		//回到存档点
			{
				// A near-zero duration makes the luminance effect finish almost at once before the
				// save point reset.
				Game.OBROBEXLuminanceHolder.ins.StartAnim(Game.GameManager.Ins.ReviveColorCure, 0.001f, true);
				Client.Game.ResetGameToSavePoint();
				MainUIController.Instance.MenuBackButton();
			}
		}
	}
}
