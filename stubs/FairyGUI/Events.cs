// Stands in for FairyGUI's EventListener, EventContext and event callbacks.
namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        public object data { get; internal set; }
    }

    public class EventListener
    {
        EventCallback0 _callback0;
        EventCallback1 _callback1;

        // Adding the same callback again does not add it twice. (The unused parameter lets a
        // parameterless `delegate { }` pick the EventCallback0 form.)
        public void Add(EventCallback0 callback)
        {
            _callback0 -= callback;
            _callback0 += callback;
        }

        public void Add(EventCallback1 callback, bool unused = false)
        {
            _callback1 -= callback;
            _callback1 += callback;
        }

        public void Set(EventCallback0 callback)
        {
            Clear();
            Add(callback);
        }

        public void Set(EventCallback1 callback, bool unused = false)
        {
            Clear();
            Add(callback);
        }

        public void Clear()
        {
            _callback0 = null;
            _callback1 = null;
        }

        public void Call(object data = null)
        {
            if (_callback1 != null)
                _callback1(new EventContext { data = data });
            if (_callback0 != null)
                _callback0();
        }
    }
}
