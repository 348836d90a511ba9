// Stand-in for Unity's legacy Animation component: plays clips from its list by name; a clip plays until its length has passed (a looping one until Stop); nothing is posed and no events fire.
namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        sealed class Playback
        {
            public AnimationClip clip;
            public float startTime;
        }

        // Serialized state; prefab JSON sets these by name: the default clip and the clip list.
        AnimationClip m_Animation;
        AnimationClip[] m_Animations = new AnimationClip[0];

        // Runtime state; readonly so Instantiate does not copy it.
        readonly Playback playback = new Playback();

        /// <summary>The default clip, played by Play().</summary>
        public AnimationClip clip
        {
            get { return m_Animation; }
            set { m_Animation = value; }
        }

        /// <summary>True from Play until the clip's length has passed (scaled time), or until Stop for a looping clip.</summary>
        public bool isPlaying
        {
            get
            {
                AnimationClip c = playback.clip;
                if (ReferenceEquals(c, null))
                    return false;
                return c.isLooping || Time.time - playback.startTime < c.length;
            }
        }

        /// <summary>Plays the default clip; false when there is none.</summary>
        public bool Play()
        {
            if (m_Animation == null)
                return false;
            return Start(m_Animation);
        }

        /// <summary>Plays the clip of that name; false (and a warning) when the list has none.</summary>
        public bool Play(string animation)
        {
            AnimationClip c = GetClip(animation);
            if (c == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            return Start(c);
        }

        bool Start(AnimationClip c)
        {
            playback.clip = c;
            playback.startTime = Time.time;
            return true;
        }

        public void Stop()
        {
            playback.clip = null;
        }

        /// <summary>The clip of that name in the list (or the default clip), or null.</summary>
        public AnimationClip GetClip(string name)
        {
            foreach (AnimationClip c in m_Animations)
                if (c != null && c.name == name)
                    return c;
            if (m_Animation != null && m_Animation.name == name)
                return m_Animation;
            return null;
        }
    }
}
