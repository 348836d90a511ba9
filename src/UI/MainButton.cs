/*
 * Ties one main-menu tab button to MainBoard through navigation events. Selecting the button makes
 * its type current, submitting starts adventure or survival, and left or right moves step the
 * survival map while survival is current.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GameClient;

namespace UI
{
    public class MainButton : MonoBehaviour, ISelectHandler, ISubmitHandler, IMoveHandler
    {
        public MainButtonType type;

        /// <summary>
        /// The click sound plays on every select, but the board is refreshed only when the type
        /// actually changes.
        /// </summary>
        public void OnSelect(BaseEventData eventData)
        {
            AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
            if (MainBoard.Instance.CurrentType != type)
            {
                MainBoard.Instance.CurrentType = type;
                MainBoard.Instance.UpdateBoardInfo();
            }
        }

        public void OnSubmit(BaseEventData eventData)
        {
            // Submitting on the setting tab does nothing.
            if (type == MainButtonType.adventure || type == MainButtonType.survive)
            {
                MainBoard.Instance.StartGame();
            }
        }

        /// <summary>
        /// Moves are handled only when the board's current type is survive, whatever this button's
        /// own type is.
        /// </summary>
        public void OnMove(AxisEventData eventData)
        {
            if (MainBoard.Instance.CurrentType == MainButtonType.survive)
            {
                if (eventData.moveDir == MoveDirection.Left)
                {
                    MainBoard.Instance.SelectLeft();
                }
                else if (eventData.moveDir == MoveDirection.Right)
                {
                    MainBoard.Instance.SelectRight();
                }
            }
        }
    }
}
