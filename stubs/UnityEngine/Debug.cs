// Stand-in for Unity's Debug: log lines go to the engine loop's log handler (standard output).
using System;
using UnityEngine.Headless;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            Engine.Log("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Engine.Log("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Engine.Log("Exception: " + exception);
        }

        /// <summary>
        /// These do nothing here; Unity draws the line in the Scene view, and Break pauses the
        /// Editor.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void Break()
        {
        }
    }
}
