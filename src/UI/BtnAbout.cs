/*
 * Opens the About dialog through MainUIController when the object receives a pointer click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace UI
{
	public class BtnAbout : MonoBehaviour, IPointerClickHandler
	{
		public BtnAbout() {}
		
		public void OnPointerClick(PointerEventData eventData) {
			MainUIController.Instance.Show(DialogType.About);
		}

	}
}
