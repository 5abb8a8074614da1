using NLog;
using NLog.Config;
using System;
using AlriVik.Infrastucture;

namespace AlriVik.DeskApplication
{
    /// <summary>
    /// 默认日志实现
    /// 遵循ILog之约，借由NLog之力实现
    /// </summary>
    public class Log : ILog
    {
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static Log()
        {
            // Runs once, before the first Log member is used. It sets NLog's global configuration
            // from Config\NLog.config under the application's base directory, not the working
            // directory. The second argument tells NLog to ignore errors while loading that file.
            LogManager.Configuration = new XmlLoggingConfiguration(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\NLog.config"), true);

            // The logger is named after this class, so all entries share one logger name whatever
            // the caller.
            Logger = LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// 全局日志器
        /// </summary>
        static Logger Logger { get; set; }

        /// <summary>
        /// 追迹信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        public void Trace(string msg)
        {
            LogWrite(LogLevel.Trace, msg);
        }

        /// <summary>
        /// 追迹信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        /// <param name="err">错误</param>
        public void Trace(string msg, Exception err)
        {
            // The exception comes before the message here. This order matches the LogWrite
            // overload that takes an exception.
            LogWrite(LogLevel.Trace, err, msg);
        }

        /// <summary>
        /// 调试信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        public void Debug(string msg)
        {
            LogWrite(LogLevel.Debug, msg);
        }

        /// <summary>
        /// 调试信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        /// <param name="err">错误</param>
        public void Debug(string msg, Exception err)
        {
            LogWrite(LogLevel.Debug, err, msg);
        }

        /// <summary>
        /// 一般信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        public void Info(string msg)
        {
            LogWrite(LogLevel.Info, msg);
        }

        /// <summary>
        /// 一般信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        /// <param name="err">错误</param>
        public void Info(string msg, Exception err)
        {
            LogWrite(LogLevel.Info, err, msg);
        }

        /// <summary>
        /// 警告信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        public void Warn(string msg)
        {
            LogWrite(LogLevel.Warn, msg);
        }

        /// <summary>
        /// 警告信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        /// <param name="err">错误</param>
        public void Warn(string msg, Exception err)
        {
            LogWrite(LogLevel.Warn, err, msg);
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        public void Error(string msg)
        {
            LogWrite(LogLevel.Error, msg);
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        /// <param name="err">错误</param>
        public void Error(string msg, Exception err)
        {
            LogWrite(LogLevel.Error, err, msg);
        }

        /// <summary>
        /// 致命错误信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        public void Fatal(string msg)
        {
            LogWrite(LogLevel.Fatal, msg);
        }

        /// <summary>
        /// 致命错误信息
        /// </summary>
        /// <param name="msg">信息文本</param>
        /// <param name="err">错误</param>
        public void Fatal(string msg, Exception err)
        {
            LogWrite(LogLevel.Fatal, err, msg);
        }

        #region Condition logging
        /// <summary>
        /// 条件追迹信息，依条件记录日志
        /// </summary>
        /// <param name="condtion">记录条件</param>
        /// <param name="msg">信息文本</param>
        public void TraceIf(bool condtion, string msg)
        {
            LogWriteIf(condtion, LogLevel.Trace, msg);
        }
        /// <summary>
        /// 条件调试信息，依条件记录日志
        /// </summary>
        /// <param name="condtion">记录条件</param>
        /// <param name="msg">信息文本</param>
        public void DebugIf(bool condtion, string msg)
        {
            LogWriteIf(condtion, LogLevel.Debug, msg);
        }

        /// <summary>
        /// 条件一般信息，依条件记录日志
        /// </summary>
        /// <param name="condtion">记录条件</param>
        /// <param name="msg">信息文本</param>
        public void InfoIf(bool condtion, string msg)
        {
            LogWriteIf(condtion, LogLevel.Info, msg);
        }

        #endregion

        #region None Logger Level
        /// <summary>
        /// These overloads take no message. The empty default of LogWrite is used in its place.
        /// </summary>
        public void Warn(Exception err)
        {
            LogWrite(LogLevel.Warn, err);
        }

        public void Error(Exception err)
        {
            LogWrite(LogLevel.Error, err);
        }

        public void Fatal(Exception err)
        {
            LogWrite(LogLevel.Fatal, err);
        }

        #endregion

        /// <summary>
        /// 实际记录日志，信息等级根据条件
        /// </summary>
        /// <param name="condtion">记录条件</param>
        /// <param name="logLevel">信息等级</param>
        /// <param name="msg">信息文本</param>
        public void LogWriteIf(bool condtion, LogLevel logLevel, string msg)
        {
            // Nothing is written when the condition is false, whatever the level.
            if (!condtion) return;
            LogWrite(logLevel, msg);
        }

        /// <summary>
        /// 实际记录日志，信息等级根据判断
        /// </summary>
        /// <param name="logLevel">信息等级</param>
        /// <param name="err">错误</param>
        /// <param name="msg">附加信息</param>
        public void LogWrite(LogLevel logLevel, Exception err, string msg = "")
        {
            // msg defaults to empty, so an exception can be logged without any text.
            Logger.Log(logLevel, err, msg);
        }

        /// <summary>
        /// 实际记录日志，信息等级根据判断
        /// </summary>
        /// <param name="logLevel">信息等级</param>
        /// <param name="msg">信息文本</param>
        public void LogWrite(LogLevel logLevel, string msg)
        {
            // Level filtering is left to NLog's configuration. This method writes at whatever
            // level it is given.
            Logger.Log(logLevel, msg);
        }
    }
}
