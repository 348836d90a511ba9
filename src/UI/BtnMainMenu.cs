/*
 * Registers a click listener through EventTriggerListener in Start. A click switches
 * MainUIController to the main menu unless the main menu is already the current menu.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class BtnMainMenu : MonoBehaviour
    {
        void Start()
        {
            EventTriggerListener.GetListener(this.gameObject).onPointerClick = OnPointerClick;
        }

        void OnPointerClick(GameObject go)
        {
            if (MainUIController.Instance.CurrentMenuType != MenuType.Main)
            {
                MainUIController.Instance.Show(MenuType.Main);
            }
        }
    }
}
