// Stand-in for Prism.Events.EventBase / PubSubEvent<TPayload> (Prism.Core), with what PolSelec uses:
// Subscribe and Publish. Subscribers are held by strong reference and called on the publisher's thread.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public abstract class EventBase
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> _subscriptions = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (_subscriptions)
                _subscriptions.Add(action);
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscriptions;
            lock (_subscriptions)
                subscriptions = _subscriptions.ToArray();
            foreach (var action in subscriptions)
                action(payload);
        }
    }
}
