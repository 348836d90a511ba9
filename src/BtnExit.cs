/*
 * Asks the SDK manager to confirm exiting whenever this object is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BtnExit : MonoBehaviour, IPointerClickHandler
{
	public BtnExit() {}
	
	public void OnPointerClick(PointerEventData eventData) {
		SDKManager.DoConfimExit();

	}
}
