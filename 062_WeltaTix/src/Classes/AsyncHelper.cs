/*
 * Runs asynchronous delegates to completion on the calling thread. Each overload starts the
 * delegate on the default thread-pool scheduler, unwraps the inner task and blocks on
 * GetAwaiter().GetResult(), which rethrows the first original exception rather than an
 * AggregateException. Starting on the pool keeps the awaited work off the caller's synchronization
 * context.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.CodeDom;

namespace WeltaTix.Classes
{
    public static class AsyncHelper
    {
        private static readonly TaskFactory MyTaskFactory = new
            TaskFactory(CancellationToken.None,
            TaskCreationOptions.None,
            TaskContinuationOptions.None,
            TaskScheduler.Default);

        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            return MyTaskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
        }

        public static TResult RunSync<TResult>(Func<object, Task<TResult>> func, object state)
        {
            return MyTaskFactory.StartNew(func, state).Unwrap().GetAwaiter().GetResult();
        }

        public static void RunSync(Func<Task> func)
        {
            MyTaskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
        }
    }
}
