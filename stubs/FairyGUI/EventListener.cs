// Stand-in for FairyGUI: the event callback and a listener (onClick) holding callbacks.
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();

    public class EventListener
    {
        readonly List<EventCallback0> callbacks = new List<EventCallback0>();

        // Adding a callback already present does not add it twice.
        public void Add(EventCallback0 callback) { if (!callbacks.Contains(callback)) callbacks.Add(callback); }
        public void Clear() => callbacks.Clear();

        // A callback may clear the listener while it runs (Downloader does).
        internal void Dispatch()
        {
            foreach (EventCallback0 c in callbacks.ToArray()) c();
        }
    }
}
