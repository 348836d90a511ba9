// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUILayoutOption, GUISkin, GUIStyle): nothing is drawn and no button is ever clicked.
namespace UnityEngine
{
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
            return false;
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
            return false;
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
        }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        /// <summary>Returns the selection unchanged (nothing is clicked).</summary>
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options)
        {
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
