// Compile-only stand-in for Prism 5: Microsoft.Practices.Prism.PubSubEvents (event aggregator, PubSubEvent<T>).
// Subscribers are called on the publisher's thread.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    public enum ThreadOption { PublisherThread, UIThread, BackgroundThread }

    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<KeyValuePair<SubscriptionToken, Action<TPayload>>> subscribers =
            new List<KeyValuePair<SubscriptionToken, Action<TPayload>>>();

        public SubscriptionToken Subscribe(Action<TPayload> action) => Subscribe(action, ThreadOption.PublisherThread);

        /// <summary>
        /// threadOption and keepSubscriberReferenceAlive are ignored here: the action is held
        /// strongly and runs on the publisher's thread, unlike Prism.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive = false)
        {
            var token = new SubscriptionToken();
            lock (subscribers) subscribers.Add(new KeyValuePair<SubscriptionToken, Action<TPayload>>(token, action));
            return token;
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (subscribers) subscribers.RemoveAll(s => s.Key == token);
        }

        public virtual void Publish(TPayload payload)
        {
            KeyValuePair<SubscriptionToken, Action<TPayload>>[] current;
            lock (subscribers) current = subscribers.ToArray();
            foreach (var s in current) s.Value(payload);
        }
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    [Export(typeof(IEventAggregator))]
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (events)
            {
                if (!events.TryGetValue(typeof(TEventType), out var e))
                    events[typeof(TEventType)] = e = new TEventType();
                return (TEventType)e;
            }
        }
    }
}
