/*
 * Asks whether to open the diamond shop. Yes, or a submit event, closes the dialog and opens the
 * PayDemoind menu; No, or a cancel event, closes it and, if the survive failure menu is current
 * afterwards, resumes that board's countdown. Update keeps the dialog selected so submit and
 * cancel reach it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameClient;

namespace UI
{
	public class IsOpenShopBoardDialog : MonoBehaviour,ISubmitHandler, ICancelHandler
	{
		public Button Yes;
		public Button No;

		public void Awake()
		{
			Yes.onClick.AddListener(YesOnclick);
			No.onClick.AddListener(NoOnclick);
		}

		public void YesOnclick()
		{	
			MainUIController.Instance.MenuBackButton();
			MainUIController.Instance.Show(MenuType.PayDemoind);
		}

		public void NoOnclick()
		{
			MainUIController.Instance.MenuBackButton();
			if (MainUIController.Instance.CurrentMenuType == MenuType.SurviveFailure)
			{
				SurviveFailureBoard.Ins.SetIsCountDown();
			}
		}

		public void OnSubmit(BaseEventData eventData)
		{	
			YesOnclick();
		}
		
		public void OnCancel(BaseEventData eventData)
		{
			NoOnclick();
		}

		void Update()
		{
			if ( !EventSystem.current.alreadySelecting )
			{
				if( EventSystem.current.currentSelectedGameObject != this.gameObject )
				{
					EventSystem.current.SetSelectedGameObject( this.gameObject );
				}
			}
		}
	}
}
