/*
 * Routes a click to the main UI controller's back action or its dialog-close action, chosen by the
 * type set in the inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class CommonBackButton : MonoBehaviour, IPointerClickHandler
    {
        public BackButtonType type = BackButtonType.Back;
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Debug.Log("CommonBackButton " + type);
            // Any other type value only logs.
            switch (type)
            {
                case BackButtonType.Back:
                    MainUIController.Instance.MenuBackButton();
                    break;

                case BackButtonType.CloseDialog:
                    MainUIController.Instance.CloseDialogButton();
                    break;

            }
        }
    }
}
