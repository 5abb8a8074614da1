/*
 * Wraps a callback delegate, optionally with a parameter, as an event payload so a subscriber can
 * send a result back to the publisher. The one-type version converts implicitly to and from
 * Action<TResult>, so a lambda can be passed where a payload is expected and a payload used as a
 * delegate.
 */
using System;

namespace AlriVik.Infrastucture.Event
{
    public class PayloadCallBack<TResult>
    {
        public PayloadCallBack(Action<TResult> callback)
        {
            // A null callback is rejected here, though the public setter can still replace it
            // later.
            Callback = callback ?? throw new ArgumentNullException("callback");
        }

        public Action<TResult> Callback { get; set; }

        public static implicit operator Action<TResult>(PayloadCallBack<TResult> payloadCall)
        {
            // A null payload throws NullReferenceException here.
            return payloadCall.Callback;
        }

        /// <summary>
        /// Converting a null action throws ArgumentNullException through the constructor.
        /// </summary>
        public static implicit operator PayloadCallBack<TResult>(Action<TResult> action)
        {
            return new PayloadCallBack<TResult>(action);
        }
    }

    public class PayloadCallBack<TP, TResult>
    {
        public TP Parameter { get; set; }

        public PayloadCallBack(TP p, Action<TResult> callback)
        {
            Callback = callback ?? throw new ArgumentNullException("callback");
            Parameter = p;
        }

        public Action<TResult> Callback { get; set; }
    }
}
