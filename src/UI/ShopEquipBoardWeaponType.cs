/*
 * Tab button for one weapon type: each frame its highlight image shows only while the board's
 * current tab equals type, and a pointer click switches the board to that tab.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class ShopEquipBoardWeaponType : MonoBehaviour, IPointerClickHandler
    {
        public Image SelectImage;
        public WeaponType type;

	    void Update()
	    {
            if (ShopEquipBoard.instance.SelectWeaponType != type)
            {
                SelectImage.gameObject.SetActive(false);
            }
            else
            {
                SelectImage.gameObject.SetActive(true);
            }
	    }

        public void OnPointerClick(PointerEventData eventData)
        {
            ShopEquipBoard.instance.SetShopType(type);
        }
    }
}
