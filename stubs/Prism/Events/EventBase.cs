// Stand-in for Prism.Events.EventBase (Prism is not served): keeps the subscriptions of one event.
using System.Collections.Generic;
using System.Linq;

namespace Prism.Events
{
    public abstract class EventBase
    {
        /// <summary>
        /// Actions are held strongly and never pruned, whereas Prism by default keeps only weak
        /// references to subscribers.
        /// </summary>
        private readonly List<KeyValuePair<SubscriptionToken, object>> _subscriptions = new List<KeyValuePair<SubscriptionToken, object>>();

        protected SubscriptionToken InternalSubscribe(object subscription)
        {
            var token = new SubscriptionToken(Unsubscribe);
            lock (_subscriptions)
            {
                _subscriptions.Add(new KeyValuePair<SubscriptionToken, object>(token, subscription));
            }
            return token;
        }

        protected IList<object> Subscribers()
        {
            lock (_subscriptions)
            {
                return _subscriptions.Select(s => s.Value).ToList();
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Key.Equals(token));
            }
        }
    }
}
