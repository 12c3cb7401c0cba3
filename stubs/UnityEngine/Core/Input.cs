// Stand-in for UnityEngine's Input and KeyCode (no Unity here): keys and mouse fed by Engine.HoldKey/HoldMouse/MousePosition.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Input
    {
        // Held this frame, held last frame, and queued for the next frame.
        internal static readonly HashSet<int> now = new HashSet<int>(), before = new HashSet<int>(), next = new HashSet<int>();
        internal const int MouseBase = 100000;

        internal static void BeginFrame()
        {
            before.Clear();
            before.UnionWith(now);
            now.Clear();
            now.UnionWith(next);
            next.Clear();
        }

        internal static void Reset() { now.Clear(); before.Clear(); next.Clear(); }

        public static bool GetKey(KeyCode key) { return now.Contains((int)key); }
        public static bool GetKeyDown(KeyCode key) { return now.Contains((int)key) && !before.Contains((int)key); }

        public static bool GetMouseButton(int button) { return now.Contains(MouseBase + button); }
        public static bool GetMouseButtonDown(int button) { return now.Contains(MouseBase + button) && !before.Contains(MouseBase + button); }
        public static bool GetMouseButtonUp(int button) { return !now.Contains(MouseBase + button) && before.Contains(MouseBase + button); }

        public static bool anyKeyDown
        {
            get
            {
                foreach (int k in now) if (!before.Contains(k)) return true;
                return false;
            }
        }

        public static Vector3 mousePosition { get { return Engine.MousePosition; } }

        /// <summary>
        /// Always 0 in this stub, so GetTouch is never reached. Unity reports the touches currently
        /// on the screen.
        /// </summary>
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }
}
