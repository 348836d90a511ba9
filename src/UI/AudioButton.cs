/*
 * Plays the configured audioName through the AudioController when this object gets a pointer
 * click, but only when audioEvent is OnClick; with None the click is ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    /// <summary>
    /// 音频按钮，播放音效
    /// </summary>
    public class AudioButton : MonoBehaviour, IPointerClickHandler
    {
        public enum AudioEvent
        {
            None,
            OnClick,
        }
        public AudioEvent audioEvent;
        /// <summary>
        /// 音频名称
        /// </summary>
        public AudioName audioName;

        private void Awake()
        {
        }

        private void Start()
        {
        }

        /// <summary>
        /// The EventSystem calls this for clicks on this object, so the scene needs an event system
        /// and a raycaster that can hit it.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (audioEvent == AudioEvent.OnClick)
            {
                AudioController.Instance.SetAudio(audioName, AudioState.Play);
            }
        }
    }
}
