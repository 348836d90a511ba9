/*
 * Handles the Escape key each frame as a back action that depends on context. An open dialog comes
 * first and is closed, and when it is the pause dialog the game is resumed before it closes. With
 * no dialog open, the current menu type picks the action: exit the game, pause, hand off to the
 * shop, pay or top board's own back handler, or the generic menu back.
 */
using UnityEngine;
using UI;

public class MenuBackBtn : MonoBehaviour
{
    private void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Dialogs are checked before menus, so Escape over any menu closes only the dialog on
            // top of it.
            if (MainUIController.Instance.CurrentDialogType != DialogType.None)
            {
                switch (MainUIController.Instance.CurrentDialogType)
                {
                    case DialogType.Pause:
                        // The game is resumed before the pause dialog is closed, so play is
                        // running again once the dialog is gone.
                        Game.GameManager.Ins.ResumeGame();
                        MainUIController.Instance.MenuBackButton();
                        break;

                    default:
                        MainUIController.Instance.MenuBackButton();
                        break;
                }
            }
            else
            {
                switch (MainUIController.Instance.CurrentMenuType)
                {
                    case MenuType.Main:
                        SDKManager.ExitGame();
                        break;
                    case MenuType.Game:
                        // Opens the pause dialog and pauses the game; the next Escape lands in the
                        // Pause case above and undoes both.
                        MainUIController.Instance.Show(DialogType.Pause);
                        Game.GameManager.Ins.PauseGame();
                        break;
                    case MenuType.Shop:
                        ShopEquipBoard.instance.Back();
                        break;
                    case MenuType.Pay:
                        UI.PayBoard.Ins.BtnBack();
                        break;
                    case MenuType.Top:
                        TopBoard.Ins.Back();
                        break;
                    default:
                        MainUIController.Instance.MenuBackButton();
                        break;
                }
            }
        }
    }
}
