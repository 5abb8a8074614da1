// Stand-in for Prism.Events.PubSubEvent<T> (Prism is not served): calls every subscriber, in order, on Publish.
using System;
using System.Linq;

namespace Prism.Events
{
    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            return InternalSubscribe(action);
        }

        public virtual void Publish(TPayload payload)
        {
            foreach (var subscriber in Subscribers().OfType<Action<TPayload>>())
            {
                subscriber(payload);
            }
        }
    }
}
