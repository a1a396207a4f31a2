// Stand-in for FairyGUI: event callbacks, the event context and a listener (onClick) holding callbacks.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class InputEvent
    {
        public bool isDoubleClick;
    }

    public class EventContext
    {
        public object sender { get; internal set; }
        public object initiator { get; internal set; }
        public string type { get; internal set; }
        public InputEvent inputEvent { get; internal set; } = new InputEvent();
    }

    public class EventListener
    {
        readonly List<Delegate> callbacks = new List<Delegate>();

        public object owner { get; }
        public string type { get; }

        public EventListener(object owner, string type) { this.owner = owner; this.type = type; }

        // Adding a callback already present does not add it twice.
        public void Add(EventCallback1 callback) { if (callback != null && !callbacks.Contains(callback)) callbacks.Add(callback); }
        public void Add(EventCallback0 callback) { if (callback != null && !callbacks.Contains(callback)) callbacks.Add(callback); }
        public void Clear() => callbacks.Clear();

        internal void Dispatch(EventContext ctx)
        {
            foreach (Delegate d in callbacks.ToArray())
            {
                if (d is EventCallback1 c1) c1(ctx);
                else ((EventCallback0)d)();
            }
        }
    }
}
