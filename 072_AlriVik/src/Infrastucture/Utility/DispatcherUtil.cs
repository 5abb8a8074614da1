/*
 * Runs an action on the WPF UI thread and waits for it. It runs directly when already on that
 * thread or when no dispatcher exists, and otherwise goes through Dispatcher.Invoke.
 */
using System;
using System.Windows;

namespace AlriVik.Infrastucture.Utility
{
    /// <summary>
    /// 在界面线程上执行
    /// </summary>
    public static class DispatcherUtil
    {
        public static void Invoke(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            // Application.Current is null outside a WPF application, so the action then runs on
            // the caller's thread.
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(action);
        }

        /// <summary> 在界面线程上执行action </summary>
        public static void DispatcherInvoke(this Action action)
        {
            Invoke(action);
        }
    }
}
