/*
 * Logs a debug message when clicked; no other action is taken.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI{
	public class LoginButton : MonoBehaviour, IPointerClickHandler
	{
		public void OnPointerClick(PointerEventData eventData)
		{
			Debug.Log("i am come in ");
		}

		public void testOnClick()
		{
			
		}
	}
}
