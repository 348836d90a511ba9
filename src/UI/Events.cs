/*
 * Holds three small UI handlers. GameClearanceBoard's button returns to the main menu only when a
 * second click comes before time seconds pass after the first. BtnRevive forwards its ReviveType
 * to the failure board. CheckIsReviceDialog spends 10 diamonds to revive the hero or, if
 * UseDiamond reports failure, opens the shop prompt; its No button just closes the dialog.
 */
using UnityEngine;
using GameClient;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;

namespace UI
{
	public class GameClearanceBoard : MonoBehaviour
	{
		public Button	Button;	
		public float	time;	// 强制时间冷却
		private bool	Clicked = false;
		private float	Timer = 0;

		public void Awake() 
		{
			Button.onClick.AddListener(OnButtonClick);
		}

		public void OnEnable() 
		{
			Timer = 0;
			Clicked = false;
		}
		
		void Update()
		{
			if( Clicked ) 
			{
				if( Timer < time )
				{
					Timer += Time.deltaTime;
				}
				else
				{
					// Once time has passed the first click is forgotten, so the next click arms
					// the button again instead of leaving.
					Clicked = false;
					Timer = 0;
				}
			}
		}
		
		public void OnButtonClick()
		{
			if ( !Clicked )
			{
				Clicked = true;
			}
			else
			{
				MainUIController.Instance.Show(MenuType.Main);
			}
		}
		
	}

	public class BtnRevive : MonoBehaviour, IPointerClickHandler
	{
		public ReviveType Type;

		public void OnPointerClick(PointerEventData eventData)
		{
			GameFailureBoard.Ins.RestartGame(Type);
		}
	}

	public class CheckIsReviceDialog : MonoBehaviour
	{
		public Button Ok;
		public Button No;

		public void Awake()
		{
			Ok.onClick.AddListener(OnButtonClick);
			No.onClick.AddListener(OnChooseNo);
		}

		public void OnButtonClick()
		{
			Client.ModPlayer.Player.UseDiamond(10, (t) => {
				if (t)
				{
					Game.UIInterface.ReviceHero();
					Game.OBROBEXLuminanceHolder.ins.StartAnim(Game.GameManager.Ins.ReviveColorCure, 2f, true);
					MainUIController.Instance.MenuBackButton();
					MainUIController.Instance.Show(MenuType.Game);
				}
				else
				{
					MainUIController.Instance.MenuBackButton();
					MainUIController.Instance.Show(DialogType.IsOpenShop);
				}
			});

			// These run right after UseDiamond is called, not inside its callback.
			GamePlayBoard.Ins.UpdateCoin();
			GamePlayBoard.Ins.UpdateDiamond();
		}

		public void OnChooseNo()
		{
			AudioController.Instance.SetAudio(AudioName.Audio_Button_Close, AudioState.Play);
			MainUIController.Instance.MenuBackButton();
		}
	}
	
}
