/*
 * Debounces calls: each Notify restarts a one-shot timer, and the action runs only when the delay
 * passes with no further Notify. It then runs on the creating thread's dispatcher or directly on
 * the timer's thread.
 */
using System;
using System.Threading;
using System.Windows.Threading;

namespace AlriVik.Infrastucture.Utility
{
    /// <summary>
    /// 延迟通知：Delay内的多次Notify合并为一次Action
    /// </summary>
    public class DelayNotify
    {
        private readonly TimeSpan delay;
        private readonly Action action;
        private readonly Dispatcher dispatcher;
        private readonly Timer timer;

        /// <param name="delay">最后一次通知后等待的时间</param>
        /// <param name="useDispatcher">是否在创建者线程的调度器上执行</param>
        /// <param name="action">执行的动作</param>
        public DelayNotify(TimeSpan delay, bool useDispatcher, Action action)
        {
            this.delay = delay;
            this.action = action;
            // FromThread returns null on a thread with no dispatcher, and in that case the action
            // runs on the timer's thread.
            this.dispatcher = useDispatcher ? Dispatcher.FromThread(Thread.CurrentThread) : null;
            this.timer = new Timer(_ => Run(), null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary> 通知，重新开始计时 </summary>
        public void Notify()
        {
            // An infinite period makes the timer fire at most once per Notify.
            timer.Change(delay, Timeout.InfiniteTimeSpan);
        }

        private void Run()
        {
            if (dispatcher != null)
                dispatcher.BeginInvoke(action);
            else
                action();
        }
    }
}
