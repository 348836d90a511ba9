// Stand-in for Unity's AnimatorControllerParameterType, AnimatorControllerParameter, AnimatorStateInfo and AnimatorClipInfo: plain data describing an Animator's parameters, states and clips.
namespace UnityEngine
{
    public enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    public sealed class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
        public float defaultFloat { get; set; }
        public int defaultInt { get; set; }
        public bool defaultBool { get; set; }

        internal AnimatorControllerParameter Copy()
        {
            return (AnimatorControllerParameter)MemberwiseClone();
        }
    }

    public struct AnimatorStateInfo
    {
        internal string layerName;
        internal string stateName;
        internal float time;
        internal float duration;

        /// <summary>True for the state's name or its full path "Layer.State".</summary>
        public bool IsName(string name)
        {
            return stateName != null && (name == stateName || name == layerName + "." + stateName);
        }

        /// <summary>Time in the state over the clip's length: the integer part counts the loops done.</summary>
        public float normalizedTime
        {
            get { return duration > 0f ? time / duration : 0f; }
        }

        /// <summary>The length in seconds of the state's clip (1 for a state without a clip or with blank art).</summary>
        public float length
        {
            get { return duration; }
        }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip clipPlayed;
        internal float clipWeight;

        public AnimationClip clip
        {
            get { return clipPlayed; }
        }

        public float weight
        {
            get { return clipWeight; }
        }
    }
}
