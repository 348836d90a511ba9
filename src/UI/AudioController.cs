/*
 * Awake sets the static Instance and restores both volumes before anything plays. The volume
 * setters take a 0 to 1 slider value and store it scaled to 0 to 10, so 0.75 becomes 7.5, which
 * RoundToInt rounds to 8.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Plays the music and the sound effects, each clip loaded from Resources/Audio by its
    /// AudioName. Volumes go from 0 to 10 and are kept in PlayerPrefs.
    /// </summary>
    public class AudioController : MonoBehaviour
    {
        public static AudioController Instance;

        public AudioSource MusicSource;
        public AudioSource SoundSource;

        public int MusicVolume = 10;
        public int AudioVolume = 10;

        /// <summary>
        /// The menu whose music was started last; the LastMenu setter changes it without playing
        /// anything.
        /// </summary>
        MenuType lastMenu = MenuType.None;
        public MenuType LastMenu
        {
            set { lastMenu = value; }
        }

        void Awake()
        {
            Instance = this;
            MusicVolume = PlayerPrefs.GetInt("MusicVolume", MusicVolume);
            AudioVolume = PlayerPrefs.GetInt("AudioVolume", AudioVolume);
            // The stored volume runs from 0 to 10 and the source takes 0 to 1, so 7 plays at 0.7.
            MusicSource.volume = MusicVolume / 10f;
            SoundSource.volume = AudioVolume / 10f;
        }

        static AudioClip Clip(AudioName name)
        {
            // The path uses the enum member's name, so Music_Menu loads Audio/Music_Menu.
            return Resources.Load<AudioClip>("Audio/" + name);
        }

        public void SetAudio(AudioName name, AudioState state)
        {
            if (state == AudioState.Play)
            {
                // PlayOneShot lets effects overlap on the one source; any state other than Play
                // does nothing.
                SoundSource.PlayOneShot(Clip(name), AudioVolume / 10f);
            }
        }

        public void SetMusic(AudioName name, AudioState state)
        {
            switch (state)
            {
                case AudioState.Play:
                    MusicSource.clip = Clip(name);
                    // The music loops until Stop or Pause.
                    MusicSource.loop = true;
                    MusicSource.Play();
                    break;
                case AudioState.Stop:
                    MusicSource.Stop();
                    break;
                case AudioState.Pause:
                    MusicSource.Pause();
                    break;
            }
        }

        /// <summary>
        /// Plays the music of a menu unless it is already the one playing.
        /// </summary>
        public void SetBKMusic(MenuType menu)
        {
            // Skips the restart when the same menu asks again while music is playing; every menu
            // gets Music_Menu.
            if (lastMenu == menu && MusicSource.isPlaying)
            {
                return;
            }
            lastMenu = menu;
            SetMusic(AudioName.Music_Menu, AudioState.Play);
        }

        public void ChangeBGVolumn(float value)
        {
            MusicVolume = Mathf.RoundToInt(value * 10);
            // The source takes the slider value as it is, and only the stored number is rounded.
            MusicSource.volume = value;
            PlayerPrefs.SetInt("MusicVolume", MusicVolume);
        }

        public void ChangeSoundVolume(float value)
        {
            AudioVolume = Mathf.RoundToInt(value * 10);
            SoundSource.volume = value;
            PlayerPrefs.SetInt("AudioVolume", AudioVolume);
        }

        public void PauseBKMusic()
        {
            MusicSource.Pause();
        }

        public void PlayBGMusic()
        {
            MusicSource.Play();
        }
    }
}
