// Stand-in for the Unity engine (UnityEngine): Input (touch, mouse button 0, keys, the Vertical axis). Plain: what the host queues, one state per frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        A = 97,
        UpArrow = 273,
        DownArrow = 274
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        internal Touch(Vector2 position, TouchPhase phase)
        {
            this.position = position;
            this.phase = phase;
        }

        public Vector2 position { get; }
        public TouchPhase phase { get; }
    }

    // Engine coordinates: pixels, origin at the bottom left, y up.
    public static class Input
    {
        internal sealed class State
        {
            internal Touch? touch;
            internal Vector2? mouse;
            internal bool mouseDown, click;
            internal readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        }

        private static readonly Queue<State> queue = new Queue<State>();
        private static State current = new State();
        private static Vector3 mouse;

        public static int touchCount => current.touch.HasValue ? 1 : 0;
        public static Vector3 mousePosition => mouse;

        public static Touch GetTouch(int index)
        {
            if (index != 0 || !current.touch.HasValue)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Index out of bounds.");
            }
            return current.touch.Value;
        }

        public static bool GetKey(KeyCode key) => current.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => current.down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => current.up.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && current.mouseDown;

        public static float GetAxis(string axisName)
        {
            if (axisName != "Vertical")
            {
                return 0f;
            }
            return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
        }

        internal static bool Pending => queue.Count > 0;

        // Where this frame's tap or swipe ends, for GUI clicks; null when none does.
        internal static Vector2? ClickPoint => current.click ? current.touch.Value.position : (Vector2?)null;

        // Where the touch that ends began: a button clicks only when both lie on it.
        internal static Vector2 PressPoint { get; private set; }

        internal static void Enqueue(State s) => queue.Enqueue(s);

        internal static void Advance()
        {
            current = queue.Count > 0 ? queue.Dequeue() : new State();
            if (current.touch.HasValue && current.touch.Value.phase == TouchPhase.Began)
            {
                PressPoint = current.touch.Value.position;
            }
            if (current.mouse.HasValue)
            {
                mouse = current.mouse.Value;
            }
        }

        internal static void Reset()
        {
            queue.Clear();
            current = new State();
            mouse = Vector3.zero;
        }
    }
}
