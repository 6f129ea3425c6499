// Stand-in for Prism.Events.IEventAggregator / EventAggregator (Prism.Core): one event object per event type.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out EventBase ev))
                {
                    // Unlike Prism, the new event gets no synchronization context.
                    ev = new TEventType();
                    _events[typeof(TEventType)] = ev;
                }
                return (TEventType)ev;
            }
        }
    }
}
