/*
 * Delays an action until calls stop arriving: each Debounce call drops the pending timer and
 * starts a new one-shot timer on the given or current dispatcher, so only the last call within the
 * interval runs its action.
 */
using System;
using System.Windows.Threading;

namespace AlriVik.Frame
{
    /// <summary>
    /// 防抖：间隔内的多次调用只在最后一次之后执行一次
    /// </summary>
    public class DebounceDispatcher
    {
        private DispatcherTimer timer;

        /// <summary>
        /// interval 毫秒内没有再次调用时，在调度线程上执行 action(param)；再次调用时重新计时
        /// </summary>
        public void Debounce(int interval, Action<object> action, object param = null, DispatcherPriority priority = DispatcherPriority.ApplicationIdle, Dispatcher dispatcher = null)
        {
            // Stopping the earlier timer restarts the wait: with an interval of 300, calls at 0
            // and 200 ms run the action once, at about 500 ms.
            timer?.Stop();
            timer = null;
            dispatcher = dispatcher ?? Dispatcher.CurrentDispatcher;
            timer = new DispatcherTimer(TimeSpan.FromMilliseconds(interval), priority, (s, e) =>
            {
                if (timer == null) return;
                timer.Stop();
                timer = null;
                action.Invoke(param);
            }, dispatcher);
            timer.Start();
        }
    }
}
