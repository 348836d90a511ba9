/*
 * Closes the running game, then leaves the game UI with the Back exit type and no callback.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GameClient;
using UnityEngine.UI;
using Game;

namespace UI
{
    public class BtnBackToLevel : MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            Client.Game.CloseGame();
            MainUIController.Instance.ExitGame(UIBackType.Back, null);
        }
    }
}
