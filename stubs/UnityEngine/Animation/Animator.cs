// Stand-in for Unity's Animator: a parameter store and a state machine per layer from its controller (Headless.AnimationAssetReader), stepped once a frame after Update: transitions, state time, the clips' animation events (sent as messages) and the states' StateMachineBehaviours.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Headless;

namespace UnityEngine
{
    // Each frame, for every enabled Animator on an active object, layer by layer:
    //  1. a state asked for by Play/CrossFade (or, at first, the default state) is entered:
    //     OnStateExit of the state left, OnStateEnter of the new one, its time at 0; nothing else
    //     happens on that layer this frame;
    //  2. otherwise the current state's time advances by deltaTime * speed * the state's speed
    //     (times its speed parameter, if any), and the events of its clip whose time is passed in
    //     this step are sent (a looping clip's again on each loop; on layers other than the first
    //     only while the layer's weight is above 0);
    //  3. the first transition that holds, from "Any" first, then from the current state, is
    //     taken at once (the triggers in its conditions are reset): OnStateExit, then OnStateEnter;
    //  4. if none, OnStateUpdate of the current state's behaviours.
    // A new controller, or becoming active or enabled again after being seen inactive or
    // disabled, resets the parameters to their defaults and the layers to their default states
    // (no OnStateExit is called) and gives the states new behaviour instances; speed is kept.
    public sealed class Animator : Behaviour
    {
        sealed class Parameter
        {
            public AnimatorControllerParameter data;
            public float floatValue;
            public int intValue;
            public bool boolValue;
        }

        sealed class Layer
        {
            public AnimatorLayerData data;
            public float weight;
            public int current = -1;
            public double time;
            public bool fresh;
            public int pending = -1;
            public StateMachineBehaviour[][] behaviours;
        }

        sealed class Playback
        {
            public float speed = 1f;
            public bool bound;
            public RuntimeAnimatorController controller;
            public AnimatorControllerData data;
            public bool seenInactive;
            public int generation;
            public readonly Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();
            public Layer[] layers = new Layer[0];
        }

        enum Callback
        {
            Enter,
            Update,
            Exit
        }

        // Time slack in seconds (events) and in loops (exit times), so a step ending a hair
        // before an event's time still counts as reaching it, and each is still counted once.
        const double Slack = 1e-5;

        static readonly List<Animator> animators = new List<Animator>();
        static readonly Dictionary<string, Type> receivers = new Dictionary<string, Type>();

        // Serialized: the controller asset (prefab JSON: "m_Controller": { "asset": "path" }).
        RuntimeAnimatorController m_Controller;

        // Runtime state; readonly so Instantiate does not copy it (a clone starts afresh).
        readonly Playback run = new Playback();

        static Animator()
        {
            Engine.FrameHooks.Add(StepAll);
        }

        public Animator()
        {
            animators.Add(this);
        }

        // ---- controller, speed, parameters ----

        /// <summary>The controller played; a different one resets parameters and states.</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        /// <summary>Multiplies the advance of every layer (0 freezes the states' time).</summary>
        public float speed
        {
            get { return run.speed; }
            set { run.speed = value; }
        }

        /// <summary>Copies of the controller's parameters (name, type, default).</summary>
        public AnimatorControllerParameter[] parameters
        {
            get
            {
                Playback r = Bound();
                if (r.data == null)
                    return new AnimatorControllerParameter[0];
                return r.data.parameters.ConvertAll(p => p.Copy()).ToArray();
            }
        }

        public float GetFloat(string name)
        {
            Parameter p = Find(name, AnimatorControllerParameterType.Float);
            return p == null ? 0f : p.floatValue;
        }

        public void SetFloat(string name, float value)
        {
            Parameter p = Find(name, AnimatorControllerParameterType.Float);
            if (p != null)
                p.floatValue = value;
        }

        public int GetInteger(string name)
        {
            Parameter p = Find(name, AnimatorControllerParameterType.Int);
            return p == null ? 0 : p.intValue;
        }

        public void SetInteger(string name, int value)
        {
            Parameter p = Find(name, AnimatorControllerParameterType.Int);
            if (p != null)
                p.intValue = value;
        }

        /// <summary>The value of a bool (or trigger) parameter.</summary>
        public bool GetBool(string name)
        {
            Parameter p = Find(name, AnimatorControllerParameterType.Bool);
            return p != null && p.boolValue;
        }

        public void SetBool(string name, bool value)
        {
            Parameter p = Find(name, AnimatorControllerParameterType.Bool);
            if (p != null)
                p.boolValue = value;
        }

        /// <summary>Sets a trigger; it stays set until a transition using it is taken.</summary>
        public void SetTrigger(string name)
        {
            Parameter p = Find(name, AnimatorControllerParameterType.Trigger);
            if (p != null)
                p.boolValue = true;
        }

        // Bool and trigger parameters answer to each other's accessors; float and int only to their own.
        Parameter Find(string name, AnimatorControllerParameterType type)
        {
            Playback r = Bound();
            if (r.data == null)
            {
                if (isActiveAndEnabled)
                    Debug.LogWarning("Animator is not playing an AnimatorController");
                return null;
            }
            Parameter p;
            if (name != null && r.parameters.TryGetValue(name, out p))
            {
                AnimatorControllerParameterType t = p.data.type;
                bool boolLike = type == AnimatorControllerParameterType.Bool || type == AnimatorControllerParameterType.Trigger;
                if (t == type || boolLike && (t == AnimatorControllerParameterType.Bool || t == AnimatorControllerParameterType.Trigger))
                    return p;
            }
            Debug.LogWarning("Parameter '" + name + "' does not exist.");
            return null;
        }

        // ---- layers and states ----

        public void SetLayerWeight(int layerIndex, float weight)
        {
            Layer l = LayerAt(layerIndex);
            if (l != null)
                l.weight = weight;
        }

        Layer LayerAt(int layerIndex)
        {
            Playback r = Bound();
            if (layerIndex >= 0 && layerIndex < r.layers.Length)
                return r.layers[layerIndex];
            if (r.data != null)
                Debug.LogError("Invalid Layer Index '" + layerIndex + "'");
            return null;
        }

        /// <summary>Enters the state at the next animator step (the first layer that has it); nothing if already in it.</summary>
        public void Play(string stateName)
        {
            Play(stateName, -1);
        }

        /// <summary>Enters the state (a name, or "Layer.State") of that layer (-1: the first that has it) at the next animator step.</summary>
        public void Play(string stateName, int layer)
        {
            Playback r = Bound();
            for (int i = 0; i < r.layers.Length; i++)
            {
                if (layer >= 0 && i != layer)
                    continue;
                int state = FindState(r.layers[i].data, stateName);
                if (state >= 0)
                {
                    r.layers[i].pending = state;
                    return;
                }
            }
            if (r.data == null)
            {
                if (isActiveAndEnabled)
                    Debug.LogWarning("Animator is not playing an AnimatorController");
                return;
            }
            Debug.LogWarning("Animator.GotoState: State could not be found");
        }

        /// <summary>As Play: the state is entered at the next step (no blending here).</summary>
        public void CrossFade(string stateName, float transitionDuration)
        {
            Play(stateName, -1);
        }

        static int FindState(AnimatorLayerData layer, string stateName)
        {
            if (stateName == null)
                return -1;
            int found = layer.FindState(stateName);
            if (found < 0 && stateName.StartsWith(layer.name + ".", StringComparison.Ordinal))
                found = layer.FindState(stateName.Substring(layer.name.Length + 1));
            return found;
        }

        AnimatorStateInfo Info(Layer l, int state, double time)
        {
            AnimatorStateData s = l.data.states[state];
            return new AnimatorStateInfo { time = (float)time, duration = Duration(ClipOf(s)) };
        }

        AnimationClip ClipOf(AnimatorStateData s)
        {
            return s.clip < 0 || ReferenceEquals(run.controller, null) ? null : run.controller.SlotClip(s.clip);
        }

        static float Duration(AnimationClip clip)
        {
            return !ReferenceEquals(clip, null) && clip.length > 0f ? clip.length : 1f;
        }

        // ---- binding ----

        // The playback for the current controller, reset when the controller changed or when the
        // animator plays again after it was seen not playing.
        Playback Bound()
        {
            bool live = !destroyed && isActiveAndEnabled;
            if (!run.bound || !ReferenceEquals(run.controller, m_Controller) || live && run.seenInactive)
                Rebind();
            if (!live)
                run.seenInactive = true;
            return run;
        }

        void Rebind()
        {
            Playback r = run;
            r.bound = true;
            r.controller = m_Controller;
            r.data = ReferenceEquals(m_Controller, null) ? null : m_Controller.Definition;
            r.seenInactive = false;
            r.generation++;
            r.parameters.Clear();
            r.layers = new Layer[0];
            if (r.data == null)
                return;
            foreach (AnimatorControllerParameter p in r.data.parameters)
                r.parameters[p.name] = new Parameter { data = p, floatValue = p.defaultFloat, intValue = p.defaultInt, boolValue = p.defaultBool };
            r.layers = new Layer[r.data.layers.Count];
            for (int i = 0; i < r.layers.Length; i++)
            {
                AnimatorLayerData data = r.data.layers[i];
                r.layers[i] = new Layer
                {
                    data = data,
                    weight = data.weight,
                    pending = data.defaultState,
                    behaviours = new StateMachineBehaviour[data.states.Count][]
                };
            }
        }

        // ---- the frame step ----

        static void StepAll()
        {
            animators.RemoveAll(a => a == null || a.owner != null && a.owner.isAsset);
            float dt = Time.deltaTime;
            foreach (Animator a in animators.ToArray())
            {
                if (a.destroyed || a.owner == null)
                    continue;
                if (!a.isActiveAndEnabled)
                {
                    a.run.seenInactive = true;
                    continue;
                }
                a.Step(dt);
            }
        }

        // True when a message or behaviour called during the step changed the animator so that
        // the rest of the step no longer applies.
        bool Interrupted(int generation)
        {
            return destroyed || run.generation != generation || !ReferenceEquals(run.controller, m_Controller) || !isActiveAndEnabled;
        }

        void Step(float dt)
        {
            Playback r = Bound();
            int generation = r.generation;
            for (int i = 0; i < r.layers.Length; i++)
            {
                if (Interrupted(generation))
                    return;
                StepLayer(r, i, dt, generation);
            }
        }

        void StepLayer(Playback r, int index, float dt, int generation)
        {
            Layer l = r.layers[index];
            if (l.pending >= 0)
            {
                int target = l.pending;
                l.pending = -1;
                if (target != l.current)
                {
                    Switch(l, index, target, generation);
                    return;
                }
            }
            if (l.current < 0)
                return;
            AnimatorStateData s = l.data.states[l.current];
            AnimationClip clip = ClipOf(s);
            float duration = Duration(clip);
            double t0 = l.time;
            double t1 = t0 + (double)dt * r.speed * StateSpeed(r, s);
            bool fresh = l.fresh;
            l.time = t1;
            l.fresh = false;
            if (!ReferenceEquals(clip, null) && (index == 0 || l.weight > 0f))
            {
                FireEvents(clip, t0, t1, fresh, generation);
                if (Interrupted(generation))
                    return;
            }
            bool looping = !ReferenceEquals(clip, null) && clip.isLooping;
            AnimatorTransitionData taken = FindTransition(r, l, s, t0 / duration, t1 / duration, looping, fresh);
            if (taken != null)
            {
                foreach (AnimatorConditionData c in taken.conditions)
                {
                    Parameter p;
                    if (r.parameters.TryGetValue(c.parameter, out p) && p.data.type == AnimatorControllerParameterType.Trigger)
                        p.boolValue = false;
                }
                Switch(l, index, taken.to, generation);
                return;
            }
            Call(l, index, l.current, Callback.Update, generation);
        }

        static float StateSpeed(Playback r, AnimatorStateData s)
        {
            float multiplier = 1f;
            Parameter p;
            if (s.speedParameter != null && r.parameters.TryGetValue(s.speedParameter, out p))
                multiplier = p.floatValue;
            return s.speed * multiplier;
        }

        void Switch(Layer l, int index, int target, int generation)
        {
            if (l.current >= 0)
            {
                Call(l, index, l.current, Callback.Exit, generation);
                if (Interrupted(generation))
                    return;
            }
            l.current = target;
            l.time = 0.0;
            l.fresh = true;
            Call(l, index, target, Callback.Enter, generation);
        }

        void Call(Layer l, int index, int state, Callback callback, int generation)
        {
            StateMachineBehaviour[] list = l.behaviours[state];
            if (list == null)
            {
                List<AnimatorBehaviourData> data = l.data.states[state].behaviours;
                list = new StateMachineBehaviour[data.Count];
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        list[i] = AnimationAssetReader.CreateBehaviour(data[i]);
                    }
                    catch (Exception e)
                    {
                        Engine.Report(e);
                    }
                }
                l.behaviours[state] = list;
            }
            foreach (StateMachineBehaviour b in list)
            {
                if (b == null)
                    continue;
                AnimatorStateInfo info = Info(l, state, l.time);
                try
                {
                    if (callback == Callback.Enter)
                        b.OnStateEnter(this, info, index);
                    else if (callback == Callback.Update)
                        b.OnStateUpdate(this, info, index);
                    else
                        b.OnStateExit(this, info, index);
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                }
                if (Interrupted(generation))
                    return;
            }
        }

        AnimatorTransitionData FindTransition(Playback r, Layer l, AnimatorStateData s, double n0, double n1, bool looping, bool fresh)
        {
            foreach (AnimatorTransitionData t in l.data.anyStateTransitions)
                if ((t.to != l.current || t.canTransitionToSelf) && Holds(r, t, n0, n1, looping, fresh))
                    return t;
            foreach (AnimatorTransitionData t in s.transitions)
                if (Holds(r, t, n0, n1, looping, fresh))
                    return t;
            return null;
        }

        // An exit time below 1 in a looping state is met each time the state's time in its loop
        // passes it; otherwise once the normalized time has reached it.
        static bool Holds(Playback r, AnimatorTransitionData t, double n0, double n1, bool looping, bool fresh)
        {
            if (t.hasExitTime)
            {
                double e = t.exitTime - Slack;
                bool reached;
                if (looping && t.exitTime < 1f)
                    reached = Math.Floor(n1 - e) > Math.Floor((fresh ? n0 - 2 * Slack : n0) - e);
                else
                    reached = n1 >= e;
                if (!reached)
                    return false;
            }
            else if (t.conditions.Count == 0)
                return false;
            foreach (AnimatorConditionData c in t.conditions)
                if (!Check(r, c))
                    return false;
            return true;
        }

        static bool Check(Playback r, AnimatorConditionData c)
        {
            Parameter p;
            if (!r.parameters.TryGetValue(c.parameter, out p))
                return false;
            switch (p.data.type)
            {
                case AnimatorControllerParameterType.Bool:
                case AnimatorControllerParameterType.Trigger:
                    return c.mode == AnimatorConditionKind.If ? p.boolValue : c.mode == AnimatorConditionKind.IfNot && !p.boolValue;
                case AnimatorControllerParameterType.Int:
                    return Compare(c.mode, p.intValue, c.threshold);
                default:
                    return Compare(c.mode, p.floatValue, c.threshold);
            }
        }

        static bool Compare(AnimatorConditionKind mode, float value, float threshold)
        {
            switch (mode)
            {
                case AnimatorConditionKind.Greater:
                    return value > threshold;
                case AnimatorConditionKind.Less:
                    return value < threshold;
                case AnimatorConditionKind.Equal:
                    return value == threshold;
                case AnimatorConditionKind.NotEqual:
                    return value != threshold;
                default:
                    return false;
            }
        }

        // ---- animation events ----

        // Sends the events of the clip whose time falls in the step from t0 (excluded, unless the
        // state has just been entered) to t1 (included), in time order.
        void FireEvents(AnimationClip clip, double t0, double t1, bool fresh, int generation)
        {
            AnimationEvent[] events = clip.clipEvents;
            if (events.Length == 0 || t1 <= t0)
                return;
            double from = fresh ? t0 - 2 * Slack : t0;
            double length = clip.clipLength;
            bool looping = clip.looping && length > 0;
            long first = looping ? Math.Max(0L, (long)Math.Floor((from + Slack) / length) - 1) : 0L;
            long last = looping ? (long)Math.Floor((t1 + Slack) / length) : 0L;
            for (long loop = first; loop <= last; loop++)
                foreach (AnimationEvent e in events)
                {
                    double at = loop * length + e.time - Slack;
                    if (at > from && at <= t1)
                    {
                        Send(e);
                        if (Interrupted(generation))
                            return;
                    }
                }
        }

        // The message goes to every script on the animator's object (gameObject.SendMessage), with
        // the event's parameter that the first receiver found takes: none, int, float, string,
        // an object reference, an enum (the int parameter) or the AnimationEvent itself.
        void Send(AnimationEvent e)
        {
            if (string.IsNullOrEmpty(e.functionName))
                return;
            gameObject.SendMessage(e.functionName, Argument(e));
        }

        object Argument(AnimationEvent e)
        {
            foreach (Component c in owner.components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed)
                    continue;
                Type t = ReceiverParameter(c.GetType(), e.functionName);
                if (t == null)
                    continue;
                if (t == typeof(void))
                    return null;
                if (t == typeof(int))
                    return e.intParameter;
                if (t == typeof(float))
                    return e.floatParameter;
                if (t == typeof(string))
                    return e.stringParameter;
                if (t == typeof(AnimationEvent))
                    return e.Copy();
                if (t.IsEnum)
                    return Enum.ToObject(t, e.intParameter);
                if (typeof(Object).IsAssignableFrom(t))
                    return e.objectReferenceParameter;
                return null;
            }
            return null;
        }

        // The parameter type of the message method a script declares (typeof(void) for none), or
        // null when it has none; a method without parameters is taken first, as SendMessage does.
        static Type ReceiverParameter(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            Type found;
            if (receivers.TryGetValue(key, out found))
                return found;
            Type one = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                        continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0)
                    {
                        found = typeof(void);
                        break;
                    }
                    if (ps.Length == 1 && one == null)
                        one = ps[0].ParameterType;
                }
            found = found ?? one;
            receivers[key] = found;
            return found;
        }
    }
}
