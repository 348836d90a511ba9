/*
 * When the dialog's back area is clicked, plays the close sound and steps the main UI back one
 * level.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    /// <summary>
    /// 通用对话框回退控制脚本
    /// </summary>
    public class GeneralDialogBack : MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            Back();
        }

        private void Back()
        {
            AudioController.Instance.SetAudio(AudioName.Audio_Button_Close, AudioState.Play);
            MainUIController.Instance.MenuBackButton();
        }
    }
}
