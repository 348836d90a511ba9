/*
 * Returns to the main menu when clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GameClient;
using UnityEngine.UI;

namespace UI
{
    public class BackHomeButton : MonoBehaviour, IPointerClickHandler
    {
        // Use this for initialization
        void Start()
        {
        }

        /// <summary>
        /// Virtual, so a subclass can replace the click behaviour.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
		{
            MainUIController.Instance.Show(MenuType.Main);
        }
    }
}
