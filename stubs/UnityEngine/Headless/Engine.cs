// Stand-in for Unity's player loop: the scene's root objects, the lifecycle messages sent by
// reflection to the most-derived declaration (Awake, OnEnable, Start, FixedUpdate, Update,
// LateUpdate, OnGUI, OnDisable, OnDestroy; never Reset, OnValidate or OnDrawGizmos), coroutines,
// invokes, deferred Destroy and scene loading by name. The start (host/) and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Headless
{
    public static class Engine
    {
        class InvokeCall
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeatRate;
        }

        class PendingDestroy
        {
            public Object target;
            public float time;
        }

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static readonly HashSet<MonoBehaviour> enabledState = new HashSet<MonoBehaviour>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<GameObject> pendingActivation = new List<GameObject>();
        static int suspended;
        static float fixedAccumulator;
        static string pendingScene;

        /// <summary>Scene builders by scene name: each creates the scene's root objects.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>Steps run after each FixedUpdate (the physics stand-in joins here).</summary>
        public static readonly List<Action> FixedStepHooks = new List<Action>();

        /// <summary>Steps run each frame after Update (the animator stand-in joins here).</summary>
        public static readonly List<Action> FrameHooks = new List<Action>();

        /// <summary>Where Debug lines go; standard output unless replaced.</summary>
        public static Action<string> LogHandler = Console.WriteLine;

        /// <summary>Exceptions thrown by game code inside messages and coroutines, logged as Unity does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>The folder that holds Resources/ (the project's assets/ folder).</summary>
        public static string AssetsPath;

        internal static bool LoadingAsset;

        public static IEnumerable<GameObject> Roots()
        {
            return roots.ToArray();
        }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
                roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static void Register(MonoBehaviour mb)
        {
            behaviours.Add(mb);
        }

        internal static void Log(string line)
        {
            LogHandler?.Invoke(line);
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            (Type, string, int) key = (type, name, parameters);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                if (found != null)
                    break;
            }
            methods[key] = found;
            return found;
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
            }
            return null;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        internal static object Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, 0);
            return m == null ? null : Invoke(mb, m, null);
        }

        /// <summary>Sends a message with one argument (OnTriggerEnter and the like) if the behaviour declares it.</summary>
        public static void Send(MonoBehaviour mb, string message, object argument)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, 1);
            if (m != null)
                Invoke(mb, m, new[] { argument });
        }

        internal static object CallMessage(MonoBehaviour mb, string message, object value)
        {
            MethodInfo m = value == null ? FindMethod(mb.GetType(), message, 0) : null;
            if (m != null)
                return Invoke(mb, m, null);
            m = FindMethod(mb.GetType(), message, 1);
            return m == null ? null : Invoke(mb, m, new[] { value });
        }

        // ---- activation ----

        internal static void Activate(GameObject go)
        {
            if (suspended > 0)
            {
                pendingActivation.Add(go);
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy)
                    return;
                Wake(c);
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeInHierarchy)
                    Activate(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed || suspended > 0)
                return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.selfEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
                Enable(mb);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (enabledState.Add(mb))
                Call(mb, "OnEnable");
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (enabledState.Remove(mb))
                Call(mb, "OnDisable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null)
                    continue;
                StopCoroutines(mb, x => true);
                Disable(mb);
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf)
                    Deactivate(child.gameObject);
        }

        /// <summary>Holds Awake and OnEnable back while a scene is built, as a scene load does.</summary>
        public static void BeginLoad()
        {
            suspended++;
        }

        /// <summary>Wires the placeholders of the objects built, then sends their Awake and OnEnable.</summary>
        public static void EndLoad(IEnumerable<GameObject> built)
        {
            foreach (GameObject go in built)
                Serializer.WirePlaceholders(go);
            Resume(built);
        }

        internal static void Resume(IEnumerable<GameObject> built)
        {
            pendingActivation.AddRange(built);
            if (--suspended > 0)
                return;
            List<GameObject> pending = new List<GameObject>(pendingActivation);
            pendingActivation.Clear();
            foreach (GameObject go in pending)
                if (go.activeInHierarchy)
                    Activate(go);
        }

        // ---- scenes ----

        public static string LoadedScene { get; private set; }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        public static void LoadScene(string name)
        {
            Action build;
            if (!Scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject root in roots.ToArray())
                if (!root.keepOnLoad)
                    DestroyNow(root);
            LoadedScene = name;
            List<GameObject> before = new List<GameObject>(roots);
            BeginLoad();
            try
            {
                build();
            }
            finally
            {
                EndLoad(roots.FindAll(r => !before.Contains(r)));
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object target, float delay)
        {
            destroys.Add(new PendingDestroy { target = target, time = Time.time + delay });
        }

        internal static void DestroyNow(Object target)
        {
            if (target.destroyed)
                return;
            GameObject go = target as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy)
                    Deactivate(go);
                DestroyTree(go);
                go.transform.DetachFromParent();
                RemoveRoot(go);
                return;
            }
            Component c = target as Component;
            if (c != null && c.gameObject != null)
            {
                // Destroying a Transform destroys its whole GameObject here; Unity refuses and
                // logs an error instead.
                if (c is Transform)
                {
                    DestroyNow(c.gameObject);
                    return;
                }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
                return;
            }
            target.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                DestroyComponent(c);
            foreach (Transform child in go.transform)
                DestroyTree(child.gameObject);
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopCoroutines(mb, x => true);
                Disable(mb);
                if (mb.awoken && !mb.destroyed)
                    Call(mb, "OnDestroy");
                invokes.RemoveAll(i => i.owner == mb);
            }
            c.destroyed = true;
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (c.done)
                return;
            if (!more)
            {
                Finish(c);
                return;
            }
            object y = c.routine.Current;
            c.resumeFrame = Time.frameCount + 1;
            c.resumeTime = float.MinValue;
            c.resumeRealTime = float.MinValue;
            c.atEndOfFrame = false;
            c.waitingFor = null;
            // Any other yielded value waits one frame here. Unity waits for an AsyncOperation to
            // complete, and resumes after the next FixedUpdate for WaitForFixedUpdate.
            if (y is WaitForSeconds)
                c.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
            else if (y is WaitForSecondsRealtime)
                c.resumeRealTime = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)y).seconds;
            else if (y is WaitForEndOfFrame)
            {
                c.atEndOfFrame = true;
                c.resumeFrame = Time.frameCount;
            }
            else if (y is Coroutine)
                c.waitingFor = (Coroutine)y;
            else if (y is IEnumerator)
                c.waitingFor = StartCoroutine(c.owner, (IEnumerator)y, null);
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
            foreach (Coroutine waiting in coroutines.ToArray())
                if (waiting.waitingFor == c && !waiting.done)
                    Advance(waiting);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == owner && which(c))
                {
                    c.done = true;
                    coroutines.Remove(c);
                }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.atEndOfFrame != endOfFrame || c.resumeFrame > Time.frameCount)
                    continue;
                if (c.waitingFor != null && !c.waitingFor.done)
                    continue;
                if (Time.time < c.resumeTime || Time.realtimeSinceStartup < c.resumeRealTime)
                    continue;
                Advance(c);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeatRate)
        {
            invokes.Add(new InvokeCall { owner = owner, method = method, time = Time.time + time, repeatRate = repeatRate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.ToArray())
            {
                if (call.time > Time.time || !invokes.Contains(call))
                    continue;
                if (call.repeatRate > 0)
                    call.time += call.repeatRate;
                else
                    invokes.Remove(call);
                // As in Unity, an invoke fires on an inactive object too (unlike a coroutine).
                Call(call.owner, call.method);
            }
        }

        // ---- the frame ----

        static MonoBehaviour[] Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.ToArray();
        }

        /// <summary>
        /// Sends a message to the started, enabled and active behaviours of the frame's list (one
        /// added during the frame is not started before the next one).
        /// </summary>
        static void Each(MonoBehaviour[] live, string message)
        {
            foreach (MonoBehaviour mb in live)
                if (mb.started && !mb.destroyed && mb.selfEnabled && mb.gameObject.activeInHierarchy)
                    Call(mb, message);
        }

        /// <summary>Runs one frame of dt seconds of real time.</summary>
        public static void Tick(float dt)
        {
            // A scene asked for between frames (by the start's input) loads as at the end of that frame.
            LoadPendingScene();
            Time.BeginFrame(dt);
            Input.BeginFrame();
            MonoBehaviour[] live = Live();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && mb.awoken && !mb.destroyed && mb.selfEnabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    IEnumerator routine = Call(mb, "Start") as IEnumerator;
                    if (routine != null)
                        StartCoroutine(mb, routine, null);
                }
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Each(live, "FixedUpdate");
                foreach (Action hook in FixedStepHooks.ToArray())
                    hook();
                Time.inFixedStep = false;
            }
            Each(live, "Update");
            foreach (Action hook in FrameHooks.ToArray())
                hook();
            RunInvokes();
            RunCoroutines(false);
            Each(live, "LateUpdate");
            IMGUI.BeginFrame();
            // OnGUI runs once per frame here. Unity calls it at least twice per frame, for the
            // Layout and Repaint events, and again for each input event.
            Each(live, "OnGUI");
            IMGUI.EndFrame();
            RunCoroutines(true);
            foreach (PendingDestroy d in destroys.ToArray())
                if (d.time <= Time.time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
            LoadPendingScene();
        }

        static void LoadPendingScene()
        {
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        /// <summary>Runs frames of the given step for that much real time.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0; t < seconds - step * 0.5f; t += step)
                Tick(step);
        }

        /// <summary>Finds live scene objects of a type (GameObjects or components), active ones only.</summary>
        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject root in roots.ToArray())
                foreach (Object o in FindIn(root, type))
                    yield return o;
        }

        static IEnumerable<Object> FindIn(GameObject go, Type type)
        {
            if (!go.activeInHierarchy)
                yield break;
            if (type.IsInstanceOfType(go))
                yield return go;
            foreach (Component c in go.components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    yield return c;
            foreach (Transform child in go.transform)
                foreach (Object o in FindIn(child.gameObject, type))
                    yield return o;
        }

        /// <summary>Destroys every object and clears the loop, the clocks, input and loaded assets.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
                DestroyNow(root);
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            enabledState.Clear();
            pendingActivation.Clear();
            Exceptions.Clear();
            suspended = 0;
            fixedAccumulator = 0;
            pendingScene = null;
            LoadedScene = null;
            Time.Reset();
            Input.Reset();
            Resources.Clear();
        }
    }
}
