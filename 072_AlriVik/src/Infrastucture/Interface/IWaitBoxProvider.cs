using System;
using System.Threading.Tasks;
using System.Windows;

namespace AlriVik.Infrastucture.Interface
{
    /// <summary>
    /// 等待
    /// </summary>
    public interface IWaitBoxProvider
    {
        /// <summary>
        /// 显示等待，在后台执行action
        /// </summary>
        /// <param name="action">要执行的方法</param>
        /// <param name="owner">控件</param>
        void ShowWaitBox(Action action, DependencyObject owner = null);
        /// <summary>
        /// 异步显示等待，在后台执行action
        /// </summary>
        /// <param name="action">要执行的方法</param>
        /// <returns></returns>
        Task ShowWaitBoxAsync(Action action);

        /// <summary>
        /// Overload for asynchronous work, so the wait box can stay up until the returned task
        /// completes.
        /// </summary>
        Task ShowWaitBox(Func<Task> action);
        /// <summary>
        /// 显示等待
        /// </summary>
        void Show(DependencyObject Dependency);
        /// <summary>
        /// 关闭等待，手动关闭
        /// </summary>
        void Close();

    }
}
