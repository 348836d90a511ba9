/*
 * Opens the pause dialog and pauses the game when clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Game;
using UnityEngine.UI;

namespace UI
{
    public class BtnPauseGame : MonoBehaviour
    {
        void Start()
        {
            EventTriggerListener.GetListener(gameObject).onPointerClick = OnPointerClick;
        }

        void OnPointerClick(GameObject go)
        {
            // The guard ignores clicks before the game starts and while the pause dialog is
            // already open, so repeated clicks don't reopen it or pause again.
            if (GameManager.GameStarted && MainUIController.Instance.CurrentDialogType != DialogType.Pause)
            {
                AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
                MainUIController.Instance.Show(DialogType.Pause);
                GameManager.Ins.PauseGame();
            }
        }
    }
}
