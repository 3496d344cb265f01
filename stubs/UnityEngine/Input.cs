// Stand-in for Unity's UnityEngine.Input, Touch, TouchPhase and KeyCode; the host or a test sets the input.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly List<Touch> s_Touches = new List<Touch>();
        static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        static bool s_MouseHeld, s_MouseUp;

        public static Vector3 acceleration { get; private set; }
        public static Vector3 mousePosition { get; private set; }

        public static int touchCount { get { return s_Touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }

        public static bool GetMouseButton(int button) { return button == 0 && s_MouseHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_MouseUp; }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_KeysDown.Contains(key);
        }

        // Host-facing setters. One-frame states (key down, button up) last until the end of the next frame.
        public static void SetAcceleration(Vector3 value)
        {
            acceleration = value;
        }

        // The touches on screen now; at the end of a frame ended touches go and the rest become stationary.
        public static void SetTouches(params Touch[] touches)
        {
            s_Touches.Clear();
            s_Touches.AddRange(touches);
        }

        // The left button (held or not) at that screen position.
        public static void SetMouse(Vector3 position, bool held)
        {
            mousePosition = position;
            if (!held && s_MouseHeld)
            {
                s_MouseUp = true;
            }
            s_MouseHeld = held;
        }

        public static void PressKey(KeyCode key)
        {
            s_KeysDown.Add(key);
        }

        internal static void EndFrame()
        {
            s_KeysDown.Clear();
            s_MouseUp = false;
            for (int i = s_Touches.Count - 1; i >= 0; i--)
            {
                Touch t = s_Touches[i];
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                {
                    s_Touches.RemoveAt(i);
                    continue;
                }
                t.phase = TouchPhase.Stationary;
                s_Touches[i] = t;
            }
        }

        internal static void Clear()
        {
            s_Touches.Clear();
            s_KeysDown.Clear();
            s_MouseHeld = s_MouseUp = false;
            acceleration = Vector3.zero;
            mousePosition = Vector3.zero;
        }
    }
}
