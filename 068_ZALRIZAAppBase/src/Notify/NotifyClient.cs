/*
 * Exposes one process-wide SimpleNotify, created in the static constructor. The static methods
 * wrap a token, optional sender and data into NotifyData and Push it, or register a UseNotify
 * listener.
 */
namespace ZALRIZA.AppBase.Notify
{
    using System;

    public class NotifyClient
    {
        /// <summary>
        /// 全局消息中心
        /// </summary>
        private static SimpleNotify simpleNotify;
        static NotifyClient()
        {
            simpleNotify = new SimpleNotify();
        }

        public static SimpleNotify SimpleNotify => simpleNotify;

        /// <summary>
        /// The token is the enum member's name from ToString, so a listener must register with that
        /// same string to receive it.
        /// </summary>
        public static void Notify(NotifySomething notifySomething, object data = null) 
            => Notify(notifySomething.ToString(), data);

        public static void Notify(string token, object data)
        => simpleNotify
            .Push(new NotifyData {  Token = token, Data = data });

        public static void Notify(string notifyUser,string token, object data)
          => simpleNotify
              .Push(new NotifyData { User=notifyUser, Token = token, Data = data });

        /// <summary>
        /// The action is stored as an untyped object and later invoked with the pushed data, so T
        /// must match the runtime type of data pushed under this token.
        /// </summary>
        public static void Listening<T>(string userID, string token, Action<T> action, Func<UseNotify, NotifyData, bool> filter = null)
        => simpleNotify.Listening(new UseNotify
        {
            User = userID,
            Token = token,
            Action = action,
            Filter = filter
        });
    }
}
