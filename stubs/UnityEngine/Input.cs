// Stand-in for the Unity engine (UnityEngine): Input, whose state the host or a test sets (keys,
// mouse, touches, acceleration, axes). Key and button edges last one frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only these six keys exist in this stub. Unity's KeyCode has many more, and gives these six
    /// the same numbers.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27, A = 97, D = 100, S = 115, W = 119 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Touch(int fingerId, Vector2 position, TouchPhase phase, Vector2 deltaPosition = default(Vector2))
        {
            this.fingerId = fingerId;
            this.position = position;
            this.phase = phase;
            this.deltaPosition = deltaPosition;
        }

        public int fingerId { get; private set; }
        public Vector2 position { get; private set; }
        public Vector2 deltaPosition { get; private set; }
        public TouchPhase phase { get; private set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static readonly HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;

        // Host side: a key or mouse button goes down or up before the next frame.
        public static void SetKey(KeyCode key, bool down) { Set(held, pressed, released, key, down); }
        public static void SetMouseButton(int button, bool down) { Set(buttons, buttonsDown, buttonsUp, button, down); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        // Host side: the fingers on the screen for the next frame. After each frame a Began touch
        // becomes Stationary and an Ended or Canceled one is lifted.
        public static void SetTouches(params Touch[] touches) { touchList = touches.ToArray(); }

        static void Set<T>(HashSet<T> state, HashSet<T> down, HashSet<T> up, T key, bool isDown)
        {
            if (isDown && state.Add(key)) down.Add(key);
            if (!isDown && state.Remove(key)) up.Add(key);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
        /// <summary>
        /// An axis that was never set reads 0 here, unlike Unity, which throws an ArgumentException
        /// for an axis name not set up in the project's input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static Touch GetTouch(int index) { return touchList[index]; }

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
            buttonsDown.Clear();
            buttonsUp.Clear();
            touchList = touchList.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved ? new Touch(t.fingerId, t.position, TouchPhase.Stationary) : t).ToArray();
        }

        internal static void Reset()
        {
            held.Clear();
            buttons.Clear();
            axes.Clear();
            EndFrame();
            touchList = new Touch[0];
            mousePosition = acceleration = Vector3.zero;
            multiTouchEnabled = true;
        }
    }
}
