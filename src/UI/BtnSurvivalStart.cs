/*
 * Starts the game through the main board when this object is clicked, but only while its Button is
 * interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class BtnSurvivalStart : MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            if (GetComponent<Button>().interactable)
            {
                MainBoard.Instance.StartGame();
            }
        }
    }
}
