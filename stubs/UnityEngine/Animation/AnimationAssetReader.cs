// Stand-in for Unity's animator controller and animation clip assets: reads them from plain JSON under assets/Resources (Resources.Load of a RuntimeAnimatorController or an AnimationClip).
//
// An animation clip, assets/Resources/<path>.json (or an entry of a controller's "clips"):
//   { "name": "attack0",            (optional; default: the file name)
//     "length": 1.0,                (seconds; default 0, which a state plays as 1 s)
//     "loop": true,                 (default false)
//     "events": [ { "time": 0.3, "functionName": "OnAttack", "intParameter": 0,
//                   "floatParameter": 0, "stringParameter": "",
//                   "objectReferenceParameter": { "asset": "path" } } ] }
//
// An animator controller, assets/Resources/<path>.json:
//   { "name": "Hero",                                       (optional; default: the file name)
//     "parameters": [ { "name": "run", "type": "Bool", "default": false },
//                     { "name": "attackSpeed", "type": "Float", "default": 1 },
//                     { "name": "attack", "type": "Int", "default": 0 },
//                     { "name": "win", "type": "Trigger" } ],
//     "clips": [ { "name": "stand0", "length": 1, "loop": true },
//                { "name": "attack0", "length": 1, "loop": true,
//                  "events": [ { "time": 0.3, "functionName": "OnAttack", "intParameter": 0 } ] },
//                { "asset": "Clips/roll" } ],                (a clip file, see above)
//     "layers": [
//       { "name": "Base Layer",
//         "weight": 1,              (default 1 for the first layer, 0 for the others)
//         "defaultState": "stand",  (default: the first state)
//         "states": [
//           { "name": "stand", "clip": "stand0" },          (a clip of "clips", by name; none: 1 s, no events)
//           { "name": "attack", "clip": "attack0",
//             "speed": 1,                                   (default 1)
//             "speedParameter": "attackSpeed",             (optional Float parameter multiplying the speed)
//             "behaviours": [ "Game.AttackState",          (StateMachineBehaviour types, by full name,
//                             { "type": "Game.RunState", "fields": { "someField": 1 } } ] } ],
//                                                           with optional serialized field values)
//         "transitions": [
//           { "from": "Any", "to": "attack",               ("Any": from every state, checked first)
//             "conditions": [ { "parameter": "attack", "mode": "Greater", "threshold": 0 } ],
//             "canTransitionToSelf": false },               (for "Any" only; default false)
//           { "from": "attack", "to": "stand", "exitTime": 1 },
//           { "from": "stand", "to": "run", "conditions": [ { "parameter": "run", "mode": "If" } ] } ] } ] }
//
// Condition modes: "If" / "IfNot" for Bool (true / false) and Trigger ("If", the default for
// them); "Greater", "Less", "Equals", "NotEqual" against "threshold" for Int and Float.
// "exitTime" is in normalized time (1 = the clip's end): below 1 in a looping state the
// transition can be taken each time the loop passes it, otherwise once the time has reached it;
// with conditions, both must hold. A transition needs an exit time or a condition. Unknown keys
// are errors. The states' clips are the controller's clip slots: an AnimatorOverrideController
// replaces them by the original clip's name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine.Headless
{
    public static class AnimationAssetReader
    {
        static readonly JsonDocumentOptions Options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

        /// <summary>
        /// For a RuntimeAnimatorController or an AnimationClip, reads assets/Resources/&lt;path&gt;.json
        /// (under Engine.AssetsPath); null for other types or when there is no such file.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            bool controller = type == typeof(RuntimeAnimatorController);
            if (!controller && type != typeof(AnimationClip) || Engine.AssetsPath == null)
                return null;
            string file = Path.Combine(Engine.AssetsPath, "Resources", path + ".json");
            if (!File.Exists(file))
                return null;
            string json = File.ReadAllText(file);
            try
            {
                return controller ? (Object)ReadController(json, Path.GetFileName(path)) : ReadClip(json, Path.GetFileName(path));
            }
            catch (Exception e)
            {
                throw new FormatException(file + ": " + e.Message, e);
            }
        }

        /// <summary>Reads an animator controller from its JSON (format at the top of this file).</summary>
        public static RuntimeAnimatorController ReadController(string json, string defaultName)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, Options))
            {
                JsonElement root = doc.RootElement;
                Keys(root, "controller", "name", "parameters", "clips", "layers");
                AnimatorControllerData data = new AnimatorControllerData();
                JsonElement v;
                if (root.TryGetProperty("parameters", out v))
                    foreach (JsonElement p in v.EnumerateArray())
                        data.parameters.Add(ReadParameter(p, data));
                if (root.TryGetProperty("clips", out v))
                    foreach (JsonElement c in v.EnumerateArray())
                        data.clips.Add(ReadSlotClip(c));
                if (root.TryGetProperty("layers", out v))
                    foreach (JsonElement l in v.EnumerateArray())
                        data.layers.Add(ReadLayer(l, data));
                RuntimeAnimatorController controller = (RuntimeAnimatorController)Activator.CreateInstance(typeof(RuntimeAnimatorController), true);
                controller.name = root.TryGetProperty("name", out v) ? v.GetString() : defaultName;
                controller.definition = data;
                return controller;
            }
        }

        /// <summary>Reads an animation clip from its JSON (format at the top of this file).</summary>
        public static AnimationClip ReadClip(string json, string defaultName)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, Options))
                return ReadClip(doc.RootElement, defaultName);
        }

        static AnimationClip ReadClip(JsonElement e, string defaultName)
        {
            Keys(e, "clip", "name", "length", "loop", "events");
            JsonElement v;
            AnimationClip clip = new AnimationClip();
            clip.name = e.TryGetProperty("name", out v) ? v.GetString() : defaultName;
            if (e.TryGetProperty("length", out v))
                clip.clipLength = v.GetSingle();
            if (clip.clipLength < 0f)
                throw new FormatException("Clip " + clip.name + " has a negative length");
            if (e.TryGetProperty("loop", out v))
                clip.looping = v.GetBoolean();
            if (e.TryGetProperty("events", out v))
            {
                List<AnimationEvent> events = new List<AnimationEvent>();
                foreach (JsonElement x in v.EnumerateArray())
                {
                    Keys(x, "event", "time", "functionName", "intParameter", "floatParameter", "stringParameter", "objectReferenceParameter");
                    AnimationEvent ev = new AnimationEvent();
                    JsonElement y;
                    if (x.TryGetProperty("time", out y))
                        ev.time = y.GetSingle();
                    if (x.TryGetProperty("functionName", out y))
                        ev.functionName = y.GetString();
                    if (x.TryGetProperty("intParameter", out y))
                        ev.intParameter = y.GetInt32();
                    if (x.TryGetProperty("floatParameter", out y))
                        ev.floatParameter = y.GetSingle();
                    if (x.TryGetProperty("stringParameter", out y))
                        ev.stringParameter = y.GetString();
                    if (x.TryGetProperty("objectReferenceParameter", out y))
                        ev.objectReferenceParameter = (Object)PrefabReader.Convert(y, typeof(Object), null);
                    if (string.IsNullOrEmpty(ev.functionName))
                        throw new FormatException("An event of clip " + clip.name + " has no functionName");
                    events.Add(ev);
                }
                clip.events = events.ToArray();
            }
            return clip;
        }

        static AnimationClip ReadSlotClip(JsonElement e)
        {
            JsonElement v;
            if (e.TryGetProperty("asset", out v))
            {
                Keys(e, "clip", "asset");
                // Through Resources (which caches it, or gives blank art when there is no file).
                AnimationClip clip = Resources.Load(v.GetString(), typeof(AnimationClip)) as AnimationClip;
                return clip ?? (AnimationClip)Load(v.GetString(), typeof(AnimationClip));
            }
            if (!e.TryGetProperty("name", out v))
                throw new FormatException("A clip of the controller has no name");
            return ReadClip(e, v.GetString());
        }

        static AnimatorControllerParameter ReadParameter(JsonElement e, AnimatorControllerData data)
        {
            Keys(e, "parameter", "name", "type", "default");
            AnimatorControllerParameter p = new AnimatorControllerParameter();
            p.name = e.GetProperty("name").GetString();
            p.type = (AnimatorControllerParameterType)Enum.Parse(typeof(AnimatorControllerParameterType), e.GetProperty("type").GetString());
            if (!Enum.IsDefined(typeof(AnimatorControllerParameterType), p.type))
                throw new FormatException("Parameter " + p.name + " has an unknown type");
            if (data.parameters.Exists(x => x.name == p.name))
                throw new FormatException("Two parameters are named " + p.name);
            JsonElement v;
            if (e.TryGetProperty("default", out v))
            {
                if (p.type == AnimatorControllerParameterType.Float)
                    p.defaultFloat = v.GetSingle();
                else if (p.type == AnimatorControllerParameterType.Int)
                    p.defaultInt = v.GetInt32();
                else
                    p.defaultBool = v.GetBoolean();
            }
            return p;
        }

        static AnimatorLayerData ReadLayer(JsonElement e, AnimatorControllerData data)
        {
            Keys(e, "layer", "name", "weight", "defaultState", "states", "transitions");
            AnimatorLayerData layer = new AnimatorLayerData();
            JsonElement v;
            layer.name = e.TryGetProperty("name", out v) ? v.GetString() : (data.layers.Count == 0 ? "Base Layer" : "Layer " + data.layers.Count);
            layer.weight = e.TryGetProperty("weight", out v) ? v.GetSingle() : (data.layers.Count == 0 ? 1f : 0f);
            if (e.TryGetProperty("states", out v))
                foreach (JsonElement s in v.EnumerateArray())
                {
                    AnimatorStateData state = ReadState(s, data);
                    if (layer.FindState(state.name) >= 0)
                        throw new FormatException("Two states of layer " + layer.name + " are named " + state.name);
                    layer.states.Add(state);
                }
            layer.defaultState = layer.states.Count > 0 ? 0 : -1;
            if (e.TryGetProperty("defaultState", out v))
                layer.defaultState = StateIndex(layer, v.GetString());
            if (e.TryGetProperty("transitions", out v))
                foreach (JsonElement t in v.EnumerateArray())
                {
                    string from;
                    AnimatorTransitionData transition = ReadTransition(t, layer, data, out from);
                    if (from == "Any")
                        layer.anyStateTransitions.Add(transition);
                    else
                        layer.states[StateIndex(layer, from)].transitions.Add(transition);
                }
            return layer;
        }

        static int StateIndex(AnimatorLayerData layer, string name)
        {
            int i = layer.FindState(name);
            if (i < 0)
                throw new FormatException("No state " + name + " in layer " + layer.name);
            return i;
        }

        static AnimatorStateData ReadState(JsonElement e, AnimatorControllerData data)
        {
            Keys(e, "state", "name", "clip", "speed", "speedParameter", "behaviours");
            AnimatorStateData state = new AnimatorStateData();
            state.name = e.GetProperty("name").GetString();
            JsonElement v;
            if (e.TryGetProperty("clip", out v))
            {
                string clip = v.GetString();
                state.clip = data.clips.FindIndex(c => c.name == clip);
                if (state.clip < 0)
                    throw new FormatException("State " + state.name + " plays clip " + clip + ", which is not in the controller's clips");
            }
            if (e.TryGetProperty("speed", out v))
                state.speed = v.GetSingle();
            if (e.TryGetProperty("speedParameter", out v))
            {
                state.speedParameter = v.GetString();
                AnimatorControllerParameter p = data.parameters.Find(x => x.name == state.speedParameter);
                if (p == null || p.type != AnimatorControllerParameterType.Float)
                    throw new FormatException("The speed parameter of state " + state.name + " is not a Float parameter");
            }
            if (e.TryGetProperty("behaviours", out v))
                foreach (JsonElement b in v.EnumerateArray())
                {
                    AnimatorBehaviourData behaviour = new AnimatorBehaviourData();
                    if (b.ValueKind == JsonValueKind.String)
                        behaviour.type = PrefabReader.FindType(b.GetString());
                    else
                    {
                        Keys(b, "behaviour", "type", "fields");
                        behaviour.type = PrefabReader.FindType(b.GetProperty("type").GetString());
                        JsonElement f;
                        if (b.TryGetProperty("fields", out f))
                            behaviour.fields = f.Clone();
                    }
                    if (!typeof(StateMachineBehaviour).IsAssignableFrom(behaviour.type) || behaviour.type.IsAbstract)
                        throw new FormatException(behaviour.type.FullName + " is not a StateMachineBehaviour");
                    CreateBehaviour(behaviour);
                    state.behaviours.Add(behaviour);
                }
            return state;
        }

        static AnimatorTransitionData ReadTransition(JsonElement e, AnimatorLayerData layer, AnimatorControllerData data, out string from)
        {
            Keys(e, "transition", "from", "to", "conditions", "exitTime", "canTransitionToSelf");
            AnimatorTransitionData t = new AnimatorTransitionData();
            from = e.GetProperty("from").GetString();
            t.to = StateIndex(layer, e.GetProperty("to").GetString());
            JsonElement v;
            if (e.TryGetProperty("exitTime", out v))
            {
                t.hasExitTime = true;
                t.exitTime = v.GetSingle();
            }
            if (e.TryGetProperty("canTransitionToSelf", out v))
                t.canTransitionToSelf = v.GetBoolean();
            if (e.TryGetProperty("conditions", out v))
                foreach (JsonElement c in v.EnumerateArray())
                    t.conditions.Add(ReadCondition(c, data));
            if (!t.hasExitTime && t.conditions.Count == 0)
                throw new FormatException("The transition from " + from + " to " + layer.states[t.to].name + " has neither an exit time nor a condition");
            return t;
        }

        static AnimatorConditionData ReadCondition(JsonElement e, AnimatorControllerData data)
        {
            Keys(e, "condition", "parameter", "mode", "threshold");
            AnimatorConditionData c = new AnimatorConditionData();
            c.parameter = e.GetProperty("parameter").GetString();
            AnimatorControllerParameter p = data.parameters.Find(x => x.name == c.parameter);
            if (p == null)
                throw new FormatException("A condition uses parameter " + c.parameter + ", which the controller does not have");
            bool boolLike = p.type == AnimatorControllerParameterType.Bool || p.type == AnimatorControllerParameterType.Trigger;
            JsonElement v;
            string mode = e.TryGetProperty("mode", out v) ? v.GetString() : (boolLike ? "If" : null);
            switch (mode)
            {
                case "If": c.mode = AnimatorConditionKind.If; break;
                case "IfNot": c.mode = AnimatorConditionKind.IfNot; break;
                case "Greater": c.mode = AnimatorConditionKind.Greater; break;
                case "Less": c.mode = AnimatorConditionKind.Less; break;
                case "Equals": c.mode = AnimatorConditionKind.Equal; break;
                case "NotEqual": c.mode = AnimatorConditionKind.NotEqual; break;
                default: throw new FormatException("Condition on " + c.parameter + " has no valid mode");
            }
            bool boolMode = c.mode == AnimatorConditionKind.If || c.mode == AnimatorConditionKind.IfNot;
            if (boolMode != boolLike)
                throw new FormatException("Mode " + mode + " does not fit parameter " + c.parameter + " of type " + p.type);
            if (p.type == AnimatorControllerParameterType.Trigger && c.mode != AnimatorConditionKind.If)
                throw new FormatException("A trigger condition on " + c.parameter + " can only be If");
            if (e.TryGetProperty("threshold", out v))
                c.threshold = v.GetSingle();
            return c;
        }

        static void Keys(JsonElement e, string what, params string[] allowed)
        {
            if (e.ValueKind != JsonValueKind.Object)
                throw new FormatException("Expected an object for a " + what);
            foreach (JsonProperty p in e.EnumerateObject())
                if (Array.IndexOf(allowed, p.Name) < 0)
                    throw new FormatException("Unknown key '" + p.Name + "' in a " + what);
        }

        // ---- state machine behaviours ----

        /// <summary>A new behaviour of the state's type, its serialized fields at their defaults, then the given values.</summary>
        internal static StateMachineBehaviour CreateBehaviour(AnimatorBehaviourData data)
        {
            StateMachineBehaviour b = (StateMachineBehaviour)Activator.CreateInstance(data.type, true);
            b.name = data.type.Name;
            Serializer.FillDefaults(b);
            if (data.fields.HasValue)
                foreach (JsonProperty p in data.fields.Value.EnumerateObject())
                {
                    FieldInfo f = PrefabReader.FindField(data.type, p.Name);
                    if (f == null)
                        throw new FormatException("No field " + p.Name + " on " + data.type.FullName);
                    f.SetValue(b, PrefabReader.Convert(p.Value, f.FieldType, null));
                }
            return b;
        }

    }
}
