/*
 * Declares Prism pub/sub event types, one carrying a callback payload so a subscriber can answer
 * the publisher, plus a holder for a shared event aggregator and a list of subscription tokens.
 * Publishers and subscribers must use the same aggregator instance to reach each other.
 */
using System.Collections.Generic;
using Prism.Events;

namespace AlriVik.Infrastucture.Event
{

    public class CallBackEvent<TP> : PubSubEvent<PayloadCallBack<TP>>
    {
    }

    public class SendObjEvent : PubSubEvent<object>
    {

    }

    public class DocumentGroupActiveChange : PubSubEvent<object>
    {

    }


    public class EventAggregatorHelper
    {
        public List<SubscriptionToken> SubscriptionTokens { get; set; } = new List<SubscriptionToken>();

        public IEventAggregator EventAggregator { get; set; } = new EventAggregator();


        public static EventAggregatorHelper EventRepository = null;

        /// <summary>
        /// Each EventAggregatorHelper creates its own EventAggregator, so this static Instance is
        /// the shared one.
        /// </summary>
        public static EventAggregatorHelper Instance { get; set; } = new EventAggregatorHelper();
    }

}
