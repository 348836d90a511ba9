// Stand-in for Unity's Input: key and mouse button states that the start or a test sets (the axes
// stay at 0); a change takes effect at the next frame, where GetKeyDown/GetKeyUp are true for that
// one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only a subset of Unity's KeyCode members is declared, at the same numbers Unity gives them,
    /// so Mouse0 + 1 is Mouse1, as the mouse-button methods rely on.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        PageUp = 280, PageDown = 281,
        Mouse0 = 323, Mouse1, Mouse2,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
        JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
        Joystick1Button0 = 350,
        Joystick2Button0 = 370,
        Joystick3Button0 = 390,
        Joystick4Button0 = 410
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> requested = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static Vector3 mousePosition;
        public static string[] joystickNames = new string[0];

        /// <summary>Presses or releases a key (mouse buttons are Mouse0..Mouse2) from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed)
                requested.Add(key);
            else
                requested.Remove(key);
        }

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode k in requested)
                if (!held.Contains(k))
                    down.Add(k);
            foreach (KeyCode k in held)
                if (!requested.Contains(k))
                    up.Add(k);
            held.Clear();
            held.UnionWith(requested);
        }

        internal static void Reset()
        {
            requested.Clear();
            held.Clear();
            down.Clear();
            up.Clear();
            mousePosition = Vector3.zero;
            joystickNames = new string[0];
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return GetKeyUp(KeyCode.Mouse0 + button);
        }

        public static float GetAxis(string axisName)
        {
            // Always 0 for any name in this stub, whereas Unity reads the configured axis and
            // throws an ArgumentException for a name that is not set up.
            return 0f;
        }

        public static string[] GetJoystickNames()
        {
            return joystickNames;
        }
    }
}
