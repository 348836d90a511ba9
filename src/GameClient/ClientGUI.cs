/*
 * Sets up the GM windows by reflection. Awake collects every ClientModule under this object,
 * active or not, plus one GMReset, and keeps those whose Window field holds a window. OpenWindow
 * binds the owner's WinFunc, OnWinOpen and OnWinClose by name and marks the window opened;
 * CloseWindow unmarks it and runs OnWinClose. OnGUI draws the bar when ShowBar is set, then each
 * opened window in the order it was opened.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace GameClient
{
    /// <summary>
    /// The GM windows. Each owner (a client module, or GMReset) keeps a GUIWindow in its Window
    /// field and draws it in its WinFunc; OnWinOpen and OnWinClose run when it opens and closes.
    /// A bar of buttons, one per window, opens them; an open window draws in OnGUI.
    /// </summary>
    public class ClientGUI : MonoBehaviour
    {
        public static ClientGUI Ins;

        public bool ShowBar = true;

        /// <summary>
        /// Keeps Awake's order, modules first and GMReset last; that order sets the bar's buttons
        /// and each WinID.
        /// </summary>
        List<object> owners = new List<object>();
        Dictionary<object, GUIWindow> windows = new Dictionary<object, GUIWindow>();
        /// <summary>
        /// Opened owners in opening order; OpenWindow keeps any owner from appearing twice.
        /// </summary>
        List<object> opened = new List<object>();

        void Awake()
        {
            Ins = this;
            List<object> candidates = new List<object>(GetComponentsInChildren<ClientModule>(true));
            candidates.Add(new GMReset());
            foreach (object owner in candidates)
            {
                GUIWindow window = WindowOf(owner);
                if (window != null)
                {
                    owners.Add(owner);
                    windows[owner] = window;
                }
            }
        }

        static GUIWindow WindowOf(object owner)
        {
            // Finds the field whether it is public or not; an owner with no such field, or with it
            // null, gets no window.
            FieldInfo field = owner.GetType().GetField("Window", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return field == null ? null : (GUIWindow)field.GetValue(owner);
        }

        static Action Bind(object owner, string method)
        {
            // Only a parameterless method binds; a missing one gives null, which OpenWindow and
            // CloseWindow check before calling.
            MethodInfo m = owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null);
            return m == null ? null : (Action)Delegate.CreateDelegate(typeof(Action), owner, m);
        }

        public void OpenWindow(object owner)
        {
            GUIWindow window;
            if (opened.Contains(owner) || !windows.TryGetValue(owner, out window))
            {
                return;
            }
            window.WinFunc = Bind(owner, "WinFunc");
            window.OnWinOpen = Bind(owner, "OnWinOpen");
            window.OnWinClose = Bind(owner, "OnWinClose");
            // For example, the third owner collected gets WinID 2.
            window.WinID = owners.IndexOf(owner);
            opened.Add(owner);
            if (window.OnWinOpen != null)
            {
                window.OnWinOpen();
            }
        }

        public void CloseWindow(object owner)
        {
            if (!opened.Remove(owner))
            {
                return;
            }
            GUIWindow window = windows[owner];
            if (window.OnWinClose != null)
            {
                window.OnWinClose();
            }
        }

        void OnGUI()
        {
            if (ShowBar)
            {
                GUILayout.BeginHorizontal();
                foreach (object owner in owners)
                {
                    if (GUILayout.Button(windows[owner].WinTitle))
                    {
                        OpenWindow(owner);
                    }
                }
                GUILayout.EndHorizontal();
            }
            // Loops over a copy, so a WinFunc that closes a window during the loop does not break
            // it.
            foreach (object owner in opened.ToArray())
            {
                GUIWindow window = windows[owner];
                GUILayout.BeginVertical();
                GUILayout.Label(window.WinTitle);
                window.WinFunc();
                GUILayout.EndVertical();
            }
        }
    }
}
