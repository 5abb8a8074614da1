/*
 * Keeps a list of listeners and a Reactive Subject. Push calls OnNext, and the one subscription
 * made in the constructor runs doAction on the pushing thread. doAction invokes each listener
 * whose Token equals the notification's, provided its optional Filter passes. Listening appends
 * with no duplicate check, so a listener added twice runs twice per push.
 */
namespace ZALRIZA.AppBase.Notify
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Subjects;

    /// <summary>
    /// 简易消息中心,实现简单功能
    /// </summary>
    public class SimpleNotify
    {
        public SimpleNotify()
        {
            this.Users = new List<UseNotify>();
            this.Rx = new Subject<NotifyData>();
            Rx.Subscribe(m => doAction(m));
        }

        public Subject<NotifyData> Rx { get; private set; }
        protected List<UseNotify> Users { get; private set; }

        private void doAction(NotifyData notify)
        {
            // Iterating a ToList copy lets callbacks add or remove listeners without breaking the
            // loop. A listener added during a push is not called for that push.
            foreach (var item in Users.ToList())
            {
                if (item.Token == notify.Token)
                {
                    // A null Filter counts as accepting the notification.
                    if (item.Filter?.Invoke(item, notify) ?? true)
                    {
                        ((dynamic)item.Action)?.DynamicInvoke(notify.Data);
                    }
                }
            }
        }

        public void Listening(UseNotify useNotify)
        {
            this.Users.Add(useNotify);
            Console.WriteLine("Listening   Count:{0}-{1}", Users.Count, useNotify.ToString());
        }

        public void Push(NotifyData data)
        {
            Rx.OnNext(data);
        }

        public void UnListening(Func<UseNotify, bool> predicate)
        {
            // Matches are copied first, because removing items while enumerating the live Where
            // query over Users would throw.
            foreach (UseNotify item in Users.Where(predicate).ToList())
            {
                Console.WriteLine("UnListening   Count:{0}-{1}", Users.Count, item.ToString());
                UnListening(item);
            }
        }

        private void UnListening(UseNotify data)
        {
            this.Users.Remove(data);
        }
    }
}
