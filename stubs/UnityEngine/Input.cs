// Stand-in for UnityEngine.Input (the Unity engine can't be had here): keys, mouse buttons (KeyCode.Mouse0..) and
// touches that the player presses: PressKey(k) is down during the next frame, then up the frame after.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha1 = 49, Alpha2, Alpha3, Alpha4, Alpha5,
        A = 97, B, C, D, H = 104, I, L = 108, M, Q = 113, R, S, X = 120,
        Keypad1 = 257, Keypad2, Keypad3, Keypad4, Keypad5, KeypadEnter = 271,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, End, PageUp, PageDown,
        F6 = 287, F11 = 292, F12,
        RightControl = 305, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_pending = new(), s_down = new(), s_held = new(), s_up = new();
        static readonly List<Vector2> s_pendingTouches = new();
        static Touch[] s_touches = new Touch[0];

        // The player's key (or mouse button, KeyCode.Mouse0 + n) press: down during the next frame, up the frame after.
        public static void PressKey(KeyCode key) => s_pending.Add(key);
        // The player's touch at a screen point: began during the next frame, ended the frame after.
        public static void PressTouch(Vector2 position) => s_pendingTouches.Add(position);

        internal static void BeginFrame()
        {
            s_up.Clear(); s_up.UnionWith(s_held);
            s_held.Clear(); s_down.Clear();
            s_down.UnionWith(s_pending); s_held.UnionWith(s_pending);
            s_pending.Clear();
            var t = new List<Touch>();
            foreach (var o in s_touches) if (o.phase == TouchPhase.Began) t.Add(new Touch { fingerId = o.fingerId, position = o.position, phase = TouchPhase.Ended });
            foreach (var p in s_pendingTouches) t.Add(new Touch { fingerId = t.Count, position = p, phase = TouchPhase.Began });
            s_pendingTouches.Clear();
            s_touches = t.ToArray();
        }

        internal static void Reset()
        {
            s_pending.Clear(); s_down.Clear(); s_held.Clear(); s_up.Clear(); s_pendingTouches.Clear();
            s_touches = new Touch[0];
        }

        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);
        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);
        public static bool anyKeyDown => s_down.Count > 0;
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static Vector3 mousePosition { get; set; }
        public static string compositionString => "";
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount => s_touches.Length;
        public static Touch[] touches => (Touch[])s_touches.Clone();
        public static Touch GetTouch(int index) => s_touches[index];
    }
}
