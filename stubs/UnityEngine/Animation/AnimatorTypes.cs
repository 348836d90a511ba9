// Stand-in for Unity's AnimatorControllerParameterType, AnimatorControllerParameter and AnimatorStateInfo: plain data describing an Animator's parameters and states.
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
        internal float time;
        internal float duration;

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
}
