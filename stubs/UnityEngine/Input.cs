// Stand-in for UnityEngine (Unity engine): Input; the host sets the mouse position and buttons.
// A press made while frame N is current (Time.frameCount == N) shows as Down during frame N + 1,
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

        static Input()
        {
            Host.onReset += () => { s_Buttons.Clear(); mousePosition = Vector3.zero; };
        }

        public static Vector3 mousePosition { get; set; }

        // host: press (true) or release (false) a mouse button
        public static void SetMouseButton(int button, bool down)
        {
            if (!s_Buttons.TryGetValue(button, out State s)) s_Buttons[button] = s = new State();
            if (s.held == down) return;
            s.held = down;
            s.changedAt = Time.frameCount;
        }

        public static bool GetMouseButtonDown(int button) =>
            s_Buttons.TryGetValue(button, out State s) && s.held && Time.frameCount == s.changedAt + 1;
    }
}
