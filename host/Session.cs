// The headless player's session: boots the engine stand-in on the project's folders, loads the
// first scene and carries out the typed commands (run, click, key, stick, screen, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Headless;
using UnityEngine.UI;

namespace Host
{
    public static class Session
    {
        public const float Step = 0.02f;
        public const string FirstScene = "Start";
        public const string TestScene = "Test";

        public static string FindProjectRoot()
        {
            for (string dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
                if (File.Exists(Path.Combine(dir, "Game.sln")))
                    return dir;
            return Directory.GetCurrentDirectory();
        }

        /// <summary>The game server's stand-in, when the session runs online.</summary>
        public static GameServer Server { get; private set; }

        /// <summary>Whether the first scene shows the GM windows' bar (the start's --gm); off for players.</summary>
        public static bool Gm;

        /// <summary>
        /// Starts the engine on the project at root; the game's files go under runDir (root/run by
        /// default). Online, the game server's stand-in runs on this machine and the platform
        /// reports the network as connected. The first scene is the game's, or the editor's test
        /// scene.
        /// </summary>
        public static void Boot(string root, string runDir, bool online = false, string firstScene = FirstScene)
        {
            Engine.Reset();
            if (Server != null)
                Server.Dispose();
            Server = online ? GameServer.Start() : null;
            SDKManager.NetworkConnected = online;
            runDir = runDir ?? Path.Combine(root, "run");
            Engine.AssetsPath = Path.Combine(root, "assets");
            Application.dataPath = Path.Combine(runDir, "Data");
            Application.persistentDataPath = Path.Combine(runDir, "Persistent");
            Directory.CreateDirectory(Application.dataPath);
            Directory.CreateDirectory(Application.persistentDataPath);
            GameData.Install(Path.Combine(root, "data"));
            Scenes.Register();
            Engine.LoadScene(firstScene);
        }

        const string Commands = "commands: run SECONDS | click NAME | type NAME TEXT | key NAME [SECONDS] | stick X Y | stick off | screen | quit";

        /// <summary>Carries out one command; false when the session ends. A wrong number prints the commands line.</summary>
        public static bool Execute(string line)
        {
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            try
            {
                return Execute(words, line);
            }
            catch (FormatException)
            {
                Console.WriteLine(Commands);
                return true;
            }
        }

        static bool Execute(string[] words, string line)
        {
            switch (words[0].ToLowerInvariant())
            {
                case "run":
                    Engine.Run(words.Length > 1 ? Number(words[1]) : Step, Step);
                    break;
                case "key":
                    Key(words);
                    break;
                case "click":
                    Click(line.Trim().Substring(5).Trim());
                    break;
                case "type":
                    Type(words.Length > 1 ? words[1] : "", string.Join(" ", words, Math.Min(2, words.Length), Math.Max(0, words.Length - 2)));
                    break;
                case "stick":
                    Stick(words);
                    break;
                case "screen":
                    Console.Write(Screen());
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine(Commands);
                    break;
            }
            return true;
        }

        static float Number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        static void Key(string[] words)
        {
            KeyCode key;
            if (words.Length < 2 || !Enum.TryParse(words[1], true, out key))
            {
                Console.WriteLine("no such key");
                return;
            }
            float seconds = words.Length > 2 ? Number(words[2]) : Step;
            Input.SetKey(key, true);
            Engine.Run(seconds, Step);
            Input.SetKey(key, false);
            Engine.Tick(Step);
        }

        /// <summary>
        /// Pushes the active on-screen joystick (an ETCJoystick named "Joystick") to an axis, held
        /// until the next stick command, or lets it go ("stick off").
        /// </summary>
        static void Stick(string[] words)
        {
            GameObject found = FindActive("Joystick");
            ETCJoystick joystick = found != null ? found.GetComponent<ETCJoystick>() : null;
            if (joystick == null)
                Console.WriteLine("no joystick in this scene");
            else if (words.Length == 2 && words[1].ToLowerInvariant() == "off")
                joystick.Release();
            else if (words.Length == 3)
                joystick.Push(new Vector2(Number(words[1]), Number(words[2])));
            else
                Console.WriteLine("stick X Y | stick off");
        }

        /// <summary>
        /// The active object of that name, or of that path (Board/Button) where names repeat;
        /// NAME#N is the N-th of several (list items).
        /// </summary>
        public static GameObject FindActive(string nameOrPath)
        {
            int index;
            string wanted = SplitIndex(nameOrPath, out index);
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in Engine.Roots())
                FindActive(root, wanted, root.name, found);
            return index >= 1 && index <= found.Count ? found[index - 1] : null;
        }

        /// <summary>NAME#N split into NAME and N; a plain NAME is the first (N = 1).</summary>
        static string SplitIndex(string name, out int index)
        {
            int hash = name.LastIndexOf('#');
            if (hash < 0 || !int.TryParse(name.Substring(hash + 1), out index))
            {
                index = 1;
                return name;
            }
            return name.Substring(0, hash);
        }

        static void FindActive(GameObject go, string wanted, string path, List<GameObject> found)
        {
            if (!go.activeInHierarchy)
                return;
            if (go.name == wanted || path == wanted || path.EndsWith("/" + wanted))
                found.Add(go);
            foreach (Transform child in go.transform)
                FindActive(child.gameObject, wanted, path + "/" + child.name, found);
        }

        /// <summary>
        /// Types text into the input field of that name, as the player's keyboard would, or sets
        /// the slider of that name to the number, through its value-changed event as a drag would.
        /// </summary>
        static void Type(string name, string text)
        {
            GameObject target = FindActive(name);
            InputField field = target == null ? null : target.GetComponent<InputField>();
            Slider slider = target == null ? null : target.GetComponent<Slider>();
            if (field == null && slider == null)
            {
                Console.WriteLine("no input field or slider " + name);
                return;
            }
            if (slider != null)
                slider.value = Number(text);
            else
                field.text = text;
            Engine.Tick(Step);
        }

        /// <summary>A finger on the object: pointer down, up and click, to the first handler of each up its parents.</summary>
        static void Click(string name)
        {
            GameObject target = FindActive(name);
            if (target == null)
            {
                ClickGUI(name);
                return;
            }
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.pointerPress = target;
            GameObject down = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            GameObject clicked = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerClickHandler);
            if (down == null && clicked == null)
                Console.WriteLine("nothing to click on " + name);
            Engine.Tick(Step);
        }

        /// <summary>Presses an immediate-mode GUI button by its label (LABEL#N for the N-th of that label).</summary>
        static void ClickGUI(string name)
        {
            int index;
            string label = SplitIndex(name, out index);
            IMGUI.Click(label, index);
            Engine.Tick(Step);
            if (IMGUI.Missed)
                Console.WriteLine("no active object " + label);
        }

        /// <summary>What the screen shows: on each canvas, the active boards, panels and controls, and their visible texts.</summary>
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in Engine.Roots())
                if (root.activeInHierarchy && root.GetComponent<Canvas>() != null)
                    foreach (Transform child in root.transform)
                        foreach (string line in Describe(child.gameObject))
                            sb.AppendLine(line);
            foreach (string line in IMGUI.Screen)
                sb.Append("[GUI] ").AppendLine(line);
            DescribeCharacters(sb);
            return sb.ToString();
        }

        /// <summary>In a battle: the living characters the main camera sees, with their position and health.</summary>
        static void DescribeCharacters(StringBuilder sb)
        {
            Camera camera = Camera.main;
            List<string> lines = new List<string>();
            foreach (GameObject root in Engine.Roots())
                foreach (Game.CharacterHealth health in root.GetComponentsInChildren<Game.CharacterHealth>())
                {
                    if (!health.IsAlive)
                        continue;
                    Vector3 p = health.transform.position;
                    if (camera != null)
                    {
                        Vector3 v = camera.WorldToViewportPoint(p);
                        if (v.z <= 0f || v.x < 0f || v.x > 1f || v.y < 0f || v.y > 1f)
                            continue;
                    }
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.0}, {2:0.0}, {3:0.0}) HP {4}/{5}",
                        health.name, p.x, p.y, p.z, health.HP, health.MaxHP));
                }
            if (lines.Count == 0)
                return;
            sb.AppendLine("Characters in view:");
            foreach (string line in lines)
                sb.AppendLine(line);
        }

        /// <summary>
        /// The lines an object shows, its children's indented under it: it has a line when it has
        /// the game's components, a control or a visible text, or holds such objects; a control
        /// that is not interactable says so.
        /// </summary>
        static List<string> Describe(GameObject go)
        {
            List<string> lines = new List<string>();
            if (!go.activeInHierarchy)
                return lines;
            List<string> texts = new List<string>();
            bool shown = false, off = false;
            foreach (Component c in go.GetComponents<Component>())
            {
                off |= c is Selectable && !((Selectable)c).interactable;
                Text text = c as Text;
                if (text != null && text.enabled && text.text != "")
                    texts.Add("\"" + text.text + "\"");
                shown |= c is MonoBehaviour && c.GetType().Assembly != typeof(MonoBehaviour).Assembly || c is Selectable;
            }
            List<string> inner = new List<string>();
            foreach (Transform child in go.transform)
                inner.AddRange(Describe(child.gameObject));
            if (!shown && texts.Count == 0 && !(inner.Count > 0 && go.transform is RectTransform))
                return inner;
            string name = off ? go.name + " (not interactable)" : go.name;
            lines.Add(texts.Count > 0 ? name + ": " + string.Join(" ", texts) : name);
            foreach (string line in inner)
                lines.Add("  " + line);
            return lines;
        }
    }
}
