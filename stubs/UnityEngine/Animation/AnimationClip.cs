// Stand-in for Unity's AnimationClip and AnimationEvent: a clip is blank art with a name, a length, whether it loops and its events (no curves).
using System;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public AnimationEvent()
        {
            functionName = "";
            stringParameter = "";
        }

        public string functionName { get; set; }

        /// <summary>Seconds from the start of the clip.</summary>
        public float time { get; set; }

        public int intParameter { get; set; }
        public float floatParameter { get; set; }
        public string stringParameter { get; set; }
        public Object objectReferenceParameter { get; set; }

        internal AnimationEvent Copy()
        {
            return (AnimationEvent)MemberwiseClone();
        }
    }

    public sealed class AnimationClip : Object
    {
        internal float clipLength;
        internal bool looping;
        internal AnimationEvent[] clipEvents = new AnimationEvent[0];

        public AnimationClip()
        {
        }

        /// <summary>Seconds; 0 for blank art that no clip asset describes.</summary>
        public float length
        {
            get { return clipLength; }
        }

        public bool isLooping
        {
            get { return looping; }
        }

        /// <summary>Copies of the clip's events, by time; setting replaces them (copied, sorted by time).</summary>
        public AnimationEvent[] events
        {
            get { return Array.ConvertAll(clipEvents, e => e.Copy()); }
            set
            {
                AnimationEvent[] copy = value == null ? new AnimationEvent[0] : Array.ConvertAll(value, e => e.Copy());
                // A stable sort, so events at the same time keep their order.
                int[] order = new int[copy.Length];
                for (int i = 0; i < order.Length; i++)
                    order[i] = i;
                Array.Sort(order, (a, b) => copy[a].time != copy[b].time ? copy[a].time.CompareTo(copy[b].time) : a.CompareTo(b));
                clipEvents = Array.ConvertAll(order, i => copy[i]);
            }
        }

        /// <summary>Poses the object at the given time of the clip: nothing here (clips have no curves).</summary>
        public void SampleAnimation(GameObject go, float time)
        {
        }
    }
}
