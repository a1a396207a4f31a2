// Stand-in for UnityEngine (Unity engine): Input; the host sets the mouse position and buttons (and keys).
// A press or release made while frame N is current (Time.frameCount == N) shows as Down / Up during frame N + 1,
// as Unity samples input at the start of a frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        class State
        {
            public bool held;
            public int changedAt = int.MinValue;
        }

        static readonly Dictionary<int, State> s_Buttons = new Dictionary<int, State>();
        static readonly Dictionary<KeyCode, State> s_Keys = new Dictionary<KeyCode, State>();

        static Input()
        {
            Host.onReset += () => { s_Buttons.Clear(); s_Keys.Clear(); mousePosition = Vector3.zero; };
        }

        public static Vector3 mousePosition { get; set; }

        // host: press (true) or release (false) a mouse button
        public static void SetMouseButton(int button, bool down) => Set(s_Buttons, button, down);
        // host: press (true) or release (false) a key
        public static void SetKey(KeyCode key, bool down) => Set(s_Keys, key, down);

        static void Set<T>(Dictionary<T, State> map, T id, bool down)
        {
            if (!map.TryGetValue(id, out State s)) map[id] = s = new State();
            if (s.held == down) return;
            s.held = down;
            s.changedAt = Time.frameCount;
        }

        static State Get<T>(Dictionary<T, State> map, T id) => map.TryGetValue(id, out State s) ? s : null;

        // Held counts from the frame after the press.
        static bool Held(State s) => s != null && (s.held ? Time.frameCount > s.changedAt : Time.frameCount <= s.changedAt);
        static bool Down(State s) => s != null && s.held && Time.frameCount == s.changedAt + 1;
        static bool Up(State s) => s != null && !s.held && Time.frameCount == s.changedAt + 1;

        public static bool GetMouseButton(int button) => Held(Get(s_Buttons, button));
        public static bool GetMouseButtonDown(int button) => Down(Get(s_Buttons, button));
        public static bool GetMouseButtonUp(int button) => Up(Get(s_Buttons, button));
        public static bool GetKey(KeyCode key) => Held(Get(s_Keys, key));
        public static bool GetKeyDown(KeyCode key) => Down(Get(s_Keys, key));
        public static bool GetKeyUp(KeyCode key) => Up(Get(s_Keys, key));
    }
}
