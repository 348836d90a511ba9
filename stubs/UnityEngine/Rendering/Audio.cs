// Stand-in for Unity's AudioSource and AudioClip: no sound; a source keeps its settings and whether Play() was called (until Stop() or Pause()).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        AudioClip()
        {
        }
    }

    public sealed class AudioSource : Behaviour
    {
        // Serialized state; prefab JSON sets these by name.
        AudioClip m_Clip;
        bool m_Loop;
        bool m_PlayOnAwake = true;
        float m_Volume = 1f;
        float m_SpatialBlend;
        float m_MinDistance = 1f;

        sealed class Playback
        {
            public bool playing;
        }

        // Runtime state; readonly so Instantiate does not copy it.
        readonly Playback playback = new Playback();

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool playOnAwake
        {
            get { return m_PlayOnAwake; }
            set { m_PlayOnAwake = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float spatialBlend
        {
            get { return m_SpatialBlend; }
            set { m_SpatialBlend = Mathf.Clamp01(value); }
        }

        public float minDistance
        {
            get { return m_MinDistance; }
            set { m_MinDistance = value; }
        }

        /// <summary>True from Play() until Stop() or Pause().</summary>
        public bool isPlaying
        {
            get { return playback.playing; }
        }

        /// <summary>Starts the clip; a disabled source or one on an inactive object does not play, as in Unity.</summary>
        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            playback.playing = true;
        }

        public void Stop()
        {
            playback.playing = false;
        }

        public void Pause()
        {
            playback.playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}
