/*
 * Passes a pointer click to MainBoard.Instance.StartGame, which decides which mode to launch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI
{
    public class BtnStartGame : MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            MainBoard.Instance.StartGame();
        }
    }
}
