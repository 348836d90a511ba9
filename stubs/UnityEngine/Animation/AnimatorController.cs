// Stand-in for Unity's RuntimeAnimatorController, AnimatorOverrideController and AnimationClipPair: a controller asset (parameters, layers of states playing clips, transitions) and run-time clip overrides keyed by the original clip.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        // The definition read from the controller asset (Headless.AnimationAssetReader); null for blank art.
        internal AnimatorControllerData definition;

        protected RuntimeAnimatorController()
        {
        }

        // The definition of the controller at the root of an override chain.
        internal virtual AnimatorControllerData Definition
        {
            get { return definition; }
        }

        // The clip a slot (one of the definition's clips) plays through this controller.
        internal virtual AnimationClip SlotClip(int slot)
        {
            return definition == null || slot < 0 || slot >= definition.clips.Count ? null : definition.clips[slot];
        }

        internal int SlotCount
        {
            get { return Definition == null ? 0 : Definition.clips.Count; }
        }
    }

    public sealed class AnimationClipPair
    {
        public AnimationClip originalClip;
        public AnimationClip overrideClip;
    }

    /// <summary>
    /// Replaces clips of another controller. The original clips are the clips the wrapped
    /// controller plays, so when it is itself an override, they are its override clips. An
    /// override of null plays the original clip.
    /// </summary>
    public sealed class AnimatorOverrideController : RuntimeAnimatorController
    {
        RuntimeAnimatorController m_Controller;
        AnimationClip[] m_Overrides = new AnimationClip[0];

        public AnimatorOverrideController()
        {
        }

        /// <summary>The controller whose clips are overridden; setting it clears the overrides.</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                for (RuntimeAnimatorController c = value; c is AnimatorOverrideController; c = ((AnimatorOverrideController)c).m_Controller)
                    if (ReferenceEquals(c, this))
                    {
                        Debug.LogError("An AnimatorOverrideController cannot override itself");
                        return;
                    }
                m_Controller = value;
                m_Overrides = new AnimationClip[ReferenceEquals(value, null) ? 0 : value.SlotCount];
            }
        }

        internal override AnimatorControllerData Definition
        {
            get { return ReferenceEquals(m_Controller, null) ? null : m_Controller.Definition; }
        }

        internal override AnimationClip SlotClip(int slot)
        {
            if (slot >= 0 && slot < m_Overrides.Length && !ReferenceEquals(m_Overrides[slot], null))
                return m_Overrides[slot];
            return OriginalClip(slot);
        }

        AnimationClip OriginalClip(int slot)
        {
            return ReferenceEquals(m_Controller, null) ? null : m_Controller.SlotClip(slot);
        }

        /// <summary>
        /// By the name of an original clip: gets the clip played in its place, sets the override
        /// of every slot whose original clip has that name (an unknown name does nothing).
        /// </summary>
        public AnimationClip this[string name]
        {
            get
            {
                for (int i = 0; i < m_Overrides.Length; i++)
                {
                    AnimationClip original = OriginalClip(i);
                    if (!ReferenceEquals(original, null) && original.name == name)
                        return SlotClip(i);
                }
                return null;
            }
            set
            {
                for (int i = 0; i < m_Overrides.Length; i++)
                {
                    AnimationClip original = OriginalClip(i);
                    if (!ReferenceEquals(original, null) && original.name == name)
                        m_Overrides[i] = value;
                }
            }
        }

        /// <summary>One pair per original clip; setting applies each pair's override to its original clip.</summary>
        public AnimationClipPair[] clips
        {
            get
            {
                AnimationClipPair[] pairs = new AnimationClipPair[m_Overrides.Length];
                for (int i = 0; i < pairs.Length; i++)
                    pairs[i] = new AnimationClipPair { originalClip = OriginalClip(i), overrideClip = m_Overrides[i] };
                return pairs;
            }
            set
            {
                if (value == null)
                    return;
                foreach (AnimationClipPair pair in value)
                {
                    if (pair == null)
                        continue;
                    for (int i = 0; i < m_Overrides.Length; i++)
                        if (ReferenceEquals(OriginalClip(i), pair.originalClip))
                            m_Overrides[i] = pair.overrideClip;
                }
            }
        }
    }

    // ---- the definition read from a controller asset ----

    sealed class AnimatorControllerData
    {
        public readonly List<AnimatorControllerParameter> parameters = new List<AnimatorControllerParameter>();
        public readonly List<AnimationClip> clips = new List<AnimationClip>();
        public readonly List<AnimatorLayerData> layers = new List<AnimatorLayerData>();
    }

    sealed class AnimatorLayerData
    {
        public string name;
        public float weight;
        public int defaultState = -1;
        public readonly List<AnimatorStateData> states = new List<AnimatorStateData>();
        public readonly List<AnimatorTransitionData> anyStateTransitions = new List<AnimatorTransitionData>();

        public int FindState(string stateName)
        {
            for (int i = 0; i < states.Count; i++)
                if (states[i].name == stateName)
                    return i;
            return -1;
        }
    }

    sealed class AnimatorStateData
    {
        public string name;
        public int clip = -1;
        public float speed = 1f;
        public string speedParameter;
        public readonly List<AnimatorBehaviourData> behaviours = new List<AnimatorBehaviourData>();
        public readonly List<AnimatorTransitionData> transitions = new List<AnimatorTransitionData>();
    }

    sealed class AnimatorBehaviourData
    {
        public Type type;
        public JsonElement? fields;
    }

    enum AnimatorConditionKind
    {
        If,
        IfNot,
        Greater,
        Less,
        Equal,
        NotEqual
    }

    sealed class AnimatorConditionData
    {
        public string parameter;
        public AnimatorConditionKind mode;
        public float threshold;
    }

    sealed class AnimatorTransitionData
    {
        public int to;
        public bool hasExitTime;
        public float exitTime;
        public bool canTransitionToSelf;
        public readonly List<AnimatorConditionData> conditions = new List<AnimatorConditionData>();
    }
}
