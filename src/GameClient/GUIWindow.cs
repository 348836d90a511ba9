/*
 * Holds the title, rectangle, drag flag and callbacks that describe one GUI window; WinID stays -1
 * until set from outside.
 */
using System;
using UnityEngine;

namespace GameClient
{
    public class GUIWindow
    {
        public string WinTitle;
        public Rect WinRect;
        public bool Dragable;
        public bool IsModel;
        public Action WinFunc;
        /// <summary>
        /// Win opened callback.
        /// </summary>
        public Action OnWinOpen;

        public Action OnWinClose;

        public int WinID = -1;

        public GUIWindow(string title, float width, float height, bool dragable = true)
        {
            WinTitle = title;
            WinRect = new Rect(0, 0, width, height);
            Dragable = dragable;
        }

        /// <summary>
        /// Keeps the centre: a 200x100 rect centred at (100,50) resized to 100x40 moves to x 50, y
        /// 30.
        /// </summary>
        public void SetSize(float width, float height)
        {
            Vector2 center = WinRect.center;
            WinRect.size = new Vector2(width, height);
            WinRect.center = center;
        }
    }
}
