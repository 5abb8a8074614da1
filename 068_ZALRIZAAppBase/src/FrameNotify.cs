/*
 * Writes each framework message to the trace output, using its message type as the category, and
 * then raises InfoLogPushed.
 */
using System;
using System.Diagnostics;

namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 框架消息：写入日志
    /// </summary>
    public static class FrameNotify
    {
        public static event EventHandler<string> InfoLogPushed;

        public static void PushInfoLog(string message, EnumMsgType msgType)
        {
            Trace.WriteLine(message, msgType.ToString());
            // Listeners get the boxed message type as the sender and the text as the event
            // argument.
            InfoLogPushed?.Invoke(msgType, message);
        }

        public static void PushInfoLog(string message, Exception e, EnumMsgType msgType = EnumMsgType.Error)
        {
            PushInfoLog($"{message} {e}", msgType);
        }
    }
}
