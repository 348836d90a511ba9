/*
 * Opens the shop menu on a click: it pauses the game and starts a 0.3 second black screen, then
 * waits 0.1 seconds in a coroutine before showing the shop menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using GameClient;
using Game;

public class BtnShop : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        StartCoroutine(ShowShop());
    }

    IEnumerator ShowShop()
    {
        GameManager.Ins.PauseGame();
        UI.MainUIController.Instance.ShowBlackScreen(0.3f);
        yield return new WaitForSeconds(0.1f);
        UI.MainUIController.Instance.Show(UI.MenuType.Shop);

    }
}
