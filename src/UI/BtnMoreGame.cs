/*
 * Passes a pointer click straight to SDKManager.MoreGame and keeps no state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameClient;

namespace UI
{
    public class BtnMoreGame : MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            SDKManager.MoreGame();
        }
    }
}
