using System;

namespace AlriVik.Infrastucture
{
    /// <summary>
    /// 日志接口
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// 跟踪日志
        /// 最详细的日志，该日志泄露的信息可能有应用程序信息。
        /// </summary>
        /// <param name="msg">日志消息  </param>
        void Trace(string msg);
        /// <summary>
        /// 跟踪日志
        /// 最详细的日志，该日志泄露的信息可能有应用程序信息。
        /// </summary>
        /// <param name="msg">日志消息  </param>
        /// <param name="err">异常信息</param>
        void Trace(string msg, Exception err);
        /// <summary>
        /// 调试日志
        /// 应用于调试日志的应用环境中。 
        /// </summary>
        /// <param name="msg">日志消息  </param>
        void Debug(string msg);
        /// <summary>
        /// 调试日志
        /// 应用于调试日志的应用环境中。 
        /// </summary>
        /// <param name="msg">日志消息  </param>
        /// <param name="err">异常信息</param>
        void Debug(string msg,Exception err);
        /// <summary>
        /// 信息日志
        /// 应用程序中普通或感兴趣的事件的消息。  
        /// </summary>
        /// <param name="msg">日志消息  </param>
        void Info(string msg);
        /// <summary>
        /// 信息日志
        /// 应用程序中普通或感兴趣的事件的消息。  
        /// </summary>
        /// <param name="msg">日志消息  </param>
        /// <param name="err">异常信息</param>
        void Info(string msg, Exception err);
        /// <summary>
        /// 警告日志
        /// 应用程序中普通或感兴趣的事件的消息。 
        /// </summary>
        /// <param name="msg">日志消息  </param>
        void Warn(string msg);
        /// <summary>
        /// 警告日志
        /// 应用程序中普通或感兴趣的事件的消息。 
        /// </summary>
        /// <param name="msg">日志消息  </param>
        /// <param name="err">异常信息</param>
        void Warn(string msg, Exception err);
        /// <summary>
        /// 错误日志
        /// 会导致应用程序关闭的异常等应用程序错误。 
        /// </summary>
        /// <param name="msg">日志消息  </param>
        void Error(string msg);
        /// <summary>
        /// 错误日志
        /// 会导致应用程序关闭的异常等应用程序错误。 
        /// </summary>
        /// <param name="msg">日志消息  </param>
        /// <param name="err">异常信息</param>
        void Error(string msg, Exception err);
        /// <summary>
        /// 严重错误日志
        /// 您需要立即进行修复的异常等严重错误。 
        /// </summary>
        /// <param name="msg">日志消息  </param>
        void Fatal(string msg);
        /// <summary>
        /// 严重错误日志
        /// 您需要立即进行修复的异常等严重错误。 
        /// </summary>
        /// <param name="msg">日志消息  </param>
        /// <param name="err">异常信息</param>
        void Fatal(string msg, Exception err);
        //
        // 摘要:
        //     Logs the specified message string if given precondition is true, at this log
        //     instance's log level.
        //
        // 参数:
        //   condtion:
        //     The precondition.
        //
        //   msg:
        //     Log message.
        void TraceIf(bool condtion, string msg);
        //
        // 摘要:
        //     Logs the specified message string if given precondition is true, at this log
        //     instance's log level.
        //
        // 参数:
        //   condtion:
        //     The precondition.
        //
        //   msg:
        //     Log message.
        void DebugIf(bool condtion, string msg);
        //
        // 摘要:
        //     Logs the specified message string if given precondition is true, at this log
        //     instance's log level.
        //
        // 参数:
        //   condtion:
        //     The precondition.
        //
        //   msg:
        //     Log message.
        void InfoIf(bool condtion, string msg);

        /// <summary>
        /// Exception-only overloads for levels that have no message text.
        /// </summary>
        void Warn(Exception err);
        void Error(Exception err);
        void Fatal(Exception err);

    }
}
