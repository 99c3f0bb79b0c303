// A stand-in for Unity's engine, not Unity itself: time, keys, logging, scenes and coroutine waits.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public static class Time {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { A, D, E, LeftShift, Q, R, S, Space, T, W }

    /// <summary>
    /// The keys held this frame and the last, as the host hands them in.
    /// </summary>
    public static class Input {

        internal static HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_WasHeld = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return s_Held.Contains(key) && !s_WasHeld.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return !s_Held.Contains(key) && s_WasHeld.Contains(key); }
    }

    public static class Debug {

        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        /// <summary>
        /// Editor-only: does nothing here.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) {}
    }

    public static class Application {

        /// <summary>
        /// Loads the scene of that build index at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index) { Host.s_Next = index; }
    }

    public static class Resources {

        /// <summary>
        /// The stand-in holds no assets, so this is finished at once.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class AsyncOperation {}

    public class WaitForSeconds {

        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}
