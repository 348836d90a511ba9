/*
 * Keeps this dialog as the EventSystem's selected object each frame, unless a selection change is
 * under way, so submit and cancel events are routed to it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GameClient;

namespace UI
{
	public class GamePauseDialog : MonoBehaviour,ISubmitHandler,ICancelHandler
	{
		public void OnSubmit(BaseEventData eventData)
		{	
		}

		public void OnCancel(BaseEventData eventData)
		{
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
