/*
 * Menu navigation button that plays the common button sound and then either goes back or opens its
 * menu, whether it is clicked or selected through non-pointer navigation.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class GeneralButton : MonoBehaviour,IPointerClickHandler,ISelectHandler {

        public MenuType type;
        public void OnPointerClick(PointerEventData eventData)
        {
            AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
            // Back always goes back. Any other type opens its menu only when a different menu is
            // current, so clicking the open one again just plays the sound.
            if (type == MenuType.Back)
            {
                MainUIController.Instance.MenuBackButton();
            }
            else if (type != MenuType.Back && MainUIController.Instance.CurrentMenuType != type)
            {
                UIManager.Show(type);
            }
        }

        /// <summary>
        /// Lets code retarget the button at run time.
        /// </summary>
        public void UpdateButtonType(MenuType type)
        {
            this.type = type;
        }


        public void OnSelect(BaseEventData eventData)
        {
            // A press selects the button on its way to the click, which goes back on its own.
            if (eventData is PointerEventData)
                return;
            AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
            if (type == MenuType.Back)
            {
                MainUIController.Instance.MenuBackButton();
            }
            else if (type != MenuType.Back && MainUIController.Instance.CurrentMenuType != type)
            {
                UIManager.Show(type);
            }
        }
    }
}
