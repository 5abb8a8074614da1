// Stand-in for Prism.Events.PubSubEvent<T> (Prism is not served): calls every subscriber, in order, on Publish.
using System;
using System.Linq;

namespace Prism.Events
{
    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action) => Subscribe(action, ThreadOption.PublisherThread, false, null);

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive) => Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, null);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption) => Subscribe(action, threadOption, false, null);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive) => Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            Action<TPayload> call = filter == null ? action : p => { if (filter(p)) action(p); };
            return InternalSubscribe(new Subscription(action, call));
        }

        public virtual void Publish(TPayload payload)
        {
            foreach (var subscriber in Subscribers().OfType<Subscription>())
            {
                subscriber.Call(payload);
            }
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            var found = Subscribers().OfType<Subscription>().FirstOrDefault(s => s.Action == subscriber);
            if (found != null) RemoveSubscription(found);
        }

        public virtual bool Contains(Action<TPayload> subscriber) => Subscribers().OfType<Subscription>().Any(s => s.Action == subscriber);

        private sealed class Subscription
        {
            public Subscription(Action<TPayload> action, Action<TPayload> call) { Action = action; Call = call; }
            public Action<TPayload> Action { get; }
            public Action<TPayload> Call { get; }
        }
    }
}
