/*
 * Plays a character's one-shot sounds through its AudioSource, which Awake sets up as fully 3D.
 * Hurt sounds are throttled: after one plays, PlayHitAudio stays silent until Update has counted
 * past HurtTimeInterval. For example, with 1 s, hits at 0 and 0.4 s give one sound and a hit at
 * 1.1 s gives another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static FSM;
using GameClient;
namespace Game {
	public class CharacterAudio : CharacterBase {
		public AudioClip DeadAudio;
		public AudioClip SpawnAudio;
		public AudioClip RollAudio;
		public List<AudioClip> HurtAudioClips;
		public float HurtTimeInterval = 1f;
		private AudioSource audioSource;

		private bool hurted;

		private float timer;

		void Awake(){
			if (audioSource == null) {
				audioSource = GetComponent<AudioSource> ();
			}
			audioSource.spatialBlend = 1f;
			audioSource.minDistance = 10;
		}

		public void PlayRollAudio(){
			audioSource.PlayOneShot (RollAudio);
		}

		void Update(){
			if (hurted) {
				timer += Time.deltaTime;
				if (timer > HurtTimeInterval) {
					hurted = false;
				}
			}
		}

		public void PlayHitAudio(){
			if (!hurted) {
				// With an empty clip list the throttle still starts, so hits stay silent for the
				// interval.
				if (HurtAudioClips.Count > 0) {
					int index = UnityEngine.Random.Range (0, HurtAudioClips.Count);
					audioSource.PlayOneShot (HurtAudioClips [index]);
				}

				hurted = true;
				timer = 0;
			}

		}

		public void PlayDeadAudio(){
			if (DeadAudio != null)
				audioSource.PlayOneShot (DeadAudio);
		}

		public void PlaySpawnAudio(){
			if (SpawnAudio != null)
				audioSource.PlayOneShot (SpawnAudio);
		}

		public void PlayAudio(AudioClip clip){
			audioSource.PlayOneShot (clip);
		}
	}
}
