/*
 * Binds a volume slider to AudioController for either music or sound effects, chosen by sType.
 * Awake caches the Slider, OnEnable loads the stored volume into it, and Start subscribes the
 * matching change method so later slider moves are written back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameClient;

namespace UI
{
    public class ChangeVolumn : MonoBehaviour
    {
        public SoundType sType;
        private Slider slider;
        public void Awake()
        {
            slider = GetComponent<Slider>();
        }

        public void OnEnable()
        {
            switch (sType)
            {
                case SoundType.Music:
                    // The stored volume is divided by 10, so a stored 7 puts the slider at 0.7.
                    slider.value = AudioController.Instance.MusicVolume / 10f;
                    break;
                case SoundType.Sound:
                    slider.value = AudioController.Instance.AudioVolume / 10f;
                    break;
            }
        }

        public void Start()
        {
            switch (sType)
            {
                case SoundType.Music:
                    // On the first enable, OnEnable runs before Start, so loading the stored value
                    // does not trigger this listener. On later enables the listener already exists
                    // and fires if the loaded value differs.
                    slider.onValueChanged.AddListener(AudioController.Instance.ChangeBGVolumn);
                    break;
                case SoundType.Sound:
                    slider.onValueChanged.AddListener(AudioController.Instance.ChangeSoundVolume);
                    break;
            }
        }

        public void ChangeVolumValue()
        {
            AudioController.Instance.ChangeBGVolumn(slider.value);
        }
    }
}
