/*
 * Each time the button is enabled, UIInfo.showExchange decides whether it stays visible. A click
 * opens the exchange-reward dialog.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameClient;

namespace UI
{
    public class BtnReward : MonoBehaviour, IPointerClickHandler
    {
        void OnEnable()
        {
            this.gameObject.SetActive(UIInfo.showExchange);
        }
        public void OnPointerClick(PointerEventData eventData)
        {
            MainUIController.Instance.Show(DialogType.ExchangeReward);
        }
    }
}
