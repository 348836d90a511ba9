/*
 * Plays a configured clip from the required AudioSource when the owning skill raises its spawned
 * event. It plays at once, or after DelayTime seconds when Delay is set. Awake subscribes to that
 * event, so skillBase must already be assigned when this Awake runs. OnEnable resets the delay
 * state, and disabling stops playback.
 */
using UnityEngine;
using HeavyDutyInspector; 

namespace Game
{
    [RequireComponent(typeof(AudioSource))]
    public class SkillAudioAtSpawn : SkillEffectBase
    {
        public bool Delay;
        [HideConditional("Delay", true)]
        public float DelayTime;
        public bool Loop;

        public AudioClip Audio;
        public float Volume = 1f;

        float delayTimer;
        bool startedTimer;
        AudioSource audioSource;

        void OnEnable()
        {
            delayTimer = 0;
            startedTimer = false;
        }

        void OnDisable()
        {
            audioSource.Stop();
        }

        void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            audioSource.playOnAwake = false;
            skillBase.doSkillSpawned += HandlePlayAudio;
        }

        public virtual void HandlePlayAudio()
        {
            if (!Delay)
            {
                PlayAudio();
            }
            else
            {
                startedTimer = true;
                delayTimer = 0;
            }
        }

        private void PlayAudio()
        {
            audioSource.clip = Audio;
            audioSource.loop = Loop;
            audioSource.volume = Volume;
            // Fully 3D sound, heard at full volume within 5 units of the source.
            audioSource.spatialBlend = 1f;
            audioSource.minDistance = 5f;
            audioSource.Play();
        }

        void Update()
        {
            if (startedTimer)
            {
                delayTimer += Time.deltaTime;
                // The timer only counts while startedTimer is set. With DelayTime 0.5, the clip
                // starts on the first frame where the summed frame times reach 0.5.
                if (delayTimer >= DelayTime)
                {
                    PlayAudio();
                    startedTimer = false;
                }
            }
        }
    }
}
