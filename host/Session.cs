// The headless player's session: boots the engine stand-in on the project's folders, loads the
// first scene and carries out the typed commands (run, click, key, stick, screen, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Headless;

namespace Host
{
    public static class Session
    {
        public const float Step = 0.02f;
        public const string FirstScene = "MenuScene";

        public static string FindProjectRoot()
        {
            for (string dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
                if (File.Exists(Path.Combine(dir, "Game.sln")))
                    return dir;
            return Directory.GetCurrentDirectory();
        }

        /// <summary>Starts the engine on the project at root; the game's files go under runDir (root/run by default).</summary>
        public static void Boot(string root, string runDir)
        {
            Engine.Reset();
            runDir = runDir ?? Path.Combine(root, "run");
            Engine.AssetsPath = Path.Combine(root, "assets");
            Application.dataPath = Path.Combine(runDir, "Data");
            Application.persistentDataPath = Path.Combine(runDir, "Persistent");
            Directory.CreateDirectory(Application.dataPath);
            Directory.CreateDirectory(Application.persistentDataPath);
            Scenes.Register();
            Engine.LoadScene(FirstScene);
        }

        /// <summary>Carries out one command; false when the session ends.</summary>
        public static bool Execute(string line)
        {
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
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
                case "stick":
                    Console.WriteLine("no joystick in this scene");
                    break;
                case "screen":
                    Console.Write(Screen());
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("commands: run SECONDS | click NAME | key NAME [SECONDS] | stick X Y | stick off | screen | quit");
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
            Input.SetKey(key, true);
            Engine.Run(words.Length > 2 ? Number(words[2]) : Step, Step);
            Input.SetKey(key, false);
            Engine.Tick(Step);
        }

        /// <summary>The active object of that name, or of that path (Board/Button) where names repeat.</summary>
        public static GameObject FindActive(string nameOrPath)
        {
            foreach (GameObject root in Engine.Roots())
            {
                GameObject found = FindActive(root, nameOrPath, root.name);
                if (found != null)
                    return found;
            }
            return null;
        }

        static GameObject FindActive(GameObject go, string wanted, string path)
        {
            if (!go.activeInHierarchy)
                return null;
            if (go.name == wanted || path == wanted || path.EndsWith("/" + wanted))
                return go;
            foreach (Transform child in go.transform)
            {
                GameObject found = FindActive(child.gameObject, wanted, path + "/" + child.name);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void Click(string name)
        {
            GameObject target = FindActive(name);
            if (target == null)
                Console.WriteLine("no active object " + name);
            else
                Console.WriteLine("nothing to click on " + name);
        }

        /// <summary>What the screen shows: the active objects and their visible texts.</summary>
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in Engine.Roots())
                Describe(root, 0, sb);
            return sb.ToString();
        }

        static void Describe(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.activeInHierarchy)
                return;
            sb.Append(new string(' ', depth * 2)).Append(go.name);
            List<string> texts = new List<string>();
            foreach (Component c in go.GetComponents<Component>())
            {
                System.Reflection.PropertyInfo p = c.GetType().GetProperty("text", typeof(string));
                string text = p == null ? null : (string)p.GetValue(c);
                if (!string.IsNullOrEmpty(text))
                    texts.Add("\"" + text + "\"");
            }
            if (texts.Count > 0)
                sb.Append(": ").Append(string.Join(" ", texts));
            sb.AppendLine();
            foreach (Transform child in go.transform)
                Describe(child.gameObject, depth + 1, sb);
        }
    }
}
