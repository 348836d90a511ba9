/*
 * Forwards pointer clicks on its object to ShopEquipBoard.instance.Back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace UI
{
	public class ShopBack : MonoBehaviour,IPointerClickHandler
	{
		public void OnPointerClick(PointerEventData eventData)
		{
			ShopEquipBoard.instance.Back();
		}
	}
}
