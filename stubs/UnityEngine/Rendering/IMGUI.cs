// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUILayoutOption, GUISkin, GUIStyle):
// each frame's OnGUI controls are laid out as text lines (a horizontal group on one line, buttons
// in brackets) that the start's screen prints; a button is pressed by its label (and its place
// among buttons of that label) through Headless.IMGUI.Click, and reports true once in the next
// OnGUI pass.
using System.Collections.Generic;
using System.Text;
namespace UnityEngine.Headless
{
    public static class IMGUI
    {
        static readonly List<string> lines = new List<string>();
        static readonly Dictionary<string, int> seen = new Dictionary<string, int>();
        static StringBuilder row;
        static int depth;
        static string clickLabel;
        static int clickIndex;

        /// <summary>The lines the last frame's OnGUI drew.</summary>
        public static List<string> Screen { get; private set; } = new List<string>();

        /// <summary>Presses the index-th button (from 1) labelled so in the next OnGUI pass.</summary>
        public static void Click(string label, int index)
        {
            clickLabel = label;
            clickIndex = index;
        }

        /// <summary>True when the last frame's OnGUI pass had no button for the click.</summary>
        public static bool Missed { get; private set; }

        internal static void BeginFrame()
        {
            lines.Clear();
            seen.Clear();
            row = null;
            depth = 0;
        }

        internal static void EndFrame()
        {
            Flush();
            Screen = new List<string>(lines);
            Missed = clickLabel != null;
            clickLabel = null;
        }

        static void Flush()
        {
            if (row != null && row.Length > 0)
                lines.Add(row.ToString());
            row = null;
        }

        internal static void Add(string item)
        {
            if (depth == 0)
                Flush();
            if (row == null)
                row = new StringBuilder();
            if (row.Length > 0)
                row.Append(' ');
            row.Append(item);
            if (depth == 0)
                Flush();
        }

        internal static void Begin()
        {
            Flush();
            depth++;
        }

        internal static void End()
        {
            Flush();
            if (depth > 0)
                depth--;
        }

        internal static bool Button(string label)
        {
            Add("[" + label + "]");
            int n;
            seen.TryGetValue(label, out n);
            seen[label] = ++n;
            if (clickLabel != label || clickIndex != n)
                return false;
            clickLabel = null;
            return true;
        }
    }
}

namespace UnityEngine
{
    using UnityEngine.Headless;

    public sealed class GUIStyle
    {
        public GUIStyle()
        {
        }
    }

    public sealed class GUISkin : Object
    {
        readonly GUIStyle m_TextField = new GUIStyle();

        GUISkin()
        {
        }

        public GUIStyle textField
        {
            get { return m_TextField; }
        }
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption()
        {
        }
    }

    public static class GUI
    {
        static GUISkin defaultSkin;

        public static GUISkin skin
        {
            get
            {
                if (defaultSkin == null)
                {
                    defaultSkin = (GUISkin)System.Activator.CreateInstance(typeof(GUISkin), true);
                    defaultSkin.name = "GameSkin";
                }
                return defaultSkin;
            }
        }

        public static bool Button(Rect position, string text)
        {
            return IMGUI.Button(text);
        }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return IMGUI.Button(text);
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            IMGUI.Add(text);
        }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            IMGUI.Add(text);
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
            IMGUI.Begin();
        }

        public static void EndHorizontal()
        {
            IMGUI.End();
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        /// <summary>A row of buttons; the one pressed becomes the selection.</summary>
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options)
        {
            IMGUI.Begin();
            for (int i = 0; i < texts.Length; i++)
                if (IMGUI.Button(texts[i]))
                    selected = i;
            IMGUI.End();
            return selected;
        }

        /// <summary>Returns the scroll position unchanged.</summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static void FlexibleSpace()
        {
        }

        public static void Space(float pixels)
        {
        }
    }
}
