using System;
using System.Threading.Tasks;

namespace ZALRIZA.AppBase.Common.Core
{
    public static class TaskAsyncHelper
    {
        /// <summary>
        /// 后台执行一个方法,执行完成之后执行回调.
        /// </summary>
        /// <param name="function">异步方法.</param>
        /// <param name="callback">回调方法.</param>
        public static async void RunAsync(Action function, Action callback)
        {
            // we're on the ui thread
            await Task.Run(() =>
            {
                // we're not on the ui thread
                function();
            });

            // we're back on the ui thread

            // 执行Action
            callback?.Invoke();
        }

        /// <summary>
        /// Same as the overload above, but passes the background result to the callback.
        /// </summary>
        public static async void RunAsync<TResult>(Func<TResult> function, Action<TResult> callback)
        {
            // we're on the ui thread
            var content = await Task.Run(() =>
            {
                // we're not on the ui thread
                return function();
            });

            // we're back on the ui thread

            // 执行Action
            if (callback != null)
                callback(content);
        }
    }
}
