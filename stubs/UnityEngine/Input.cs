// Stand-in for the Unity engine: input, time, random numbers, the log and the GUITexture button.
using System;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>A press or release is seen in the one frame after it; the host's touches last one frame.</summary>
    public static class Input
    {
        static bool down, up;

        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches { get; set; } = new Touch[0];

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        /// <summary>(host) Presses the mouse at a screen point.</summary>
        public static void Press(Vector3 position) { mousePosition = position; down = true; }

        /// <summary>(host) Moves the mouse to a screen point.</summary>
        public static void Move(Vector3 position) { mousePosition = position; }

        /// <summary>(host) Releases the mouse at a screen point.</summary>
        public static void Release(Vector3 position) { mousePosition = position; up = true; }

        internal static void EndFrame()
        {
            down = up = false;
            touches = new Touch[0];
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get { return 1f / 60; } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>The log goes to standard error, so standard output keeps the host's screen.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
