/*
 * Links a background-music volume slider and a pause/play button to AudioController, keeping a
 * local play state so that each button click switches between pausing and resuming.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	public class BGMController:MonoBehaviour
	{
		public Button PauseOrPlay;
		public Slider BMGslider;

		AudioState audioState=AudioState.Play;

		public void Awake()
		{
			BMGslider.onValueChanged.AddListener(a => OnValueChanged());
			PauseOrPlay.onClick.AddListener(PauseAudio);
		}

		public void OnValueChanged()
		{
			AudioController.Instance.ChangeBGVolumn(BMGslider.value);
		}

		public void PauseAudio()
		{
			// audioState starts at Play and changes only in this method, so the first click pauses
			// and every later click flips the state.
			if(audioState==AudioState.Play){
				audioState=AudioState.Pause;
				AudioController.Instance.PauseBKMusic();
			}else if(audioState==AudioState.Pause){
				audioState=AudioState.Play;
				AudioController.Instance.PlayBGMusic();
			}
		}

	}
}
