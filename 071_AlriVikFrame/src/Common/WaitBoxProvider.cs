/*
 * Shows one borderless waiting window at a time and closes it after an action. The window is owned
 * by the window that contains a given element, or centred on the screen. Show and Close both go
 * through DispatcherUtil.Invoke. The three ShowWaitBox forms wrap a synchronous action, a
 * background action and an awaited task.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture.Interface;
using AlriVik.Infrastucture.Utility;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 等待框：在所属窗体上方显示Waiting，直到动作完成或Close
    /// </summary>
    public class WaitBoxProvider : IWaitBoxProvider
    {
        private Window box;

        public void Show(DependencyObject Dependency)
        {
            DispatcherUtil.Invoke(() =>
            {
                // A second Show while the box is open does nothing, and the first Close removes
                // the box even if two callers showed it.
                if (box != null) return;
                box = new Window
                {
                    Content = new Waiting(),
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ShowInTaskbar = false,
                    Owner = Dependency == null ? null : Window.GetWindow(Dependency),
                    WindowStartupLocation = Dependency == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner
                };
                box.Show();
            });
        }

        public void Close()
        {
            DispatcherUtil.Invoke(() =>
            {
                box?.Close();
                box = null;
            });
        }

        public void ShowWaitBox(Action action, DependencyObject owner = null)
        {
            Show(owner);
            try
            {
                action();
            }
            finally
            {
                Close();
            }
        }

        public Task ShowWaitBoxAsync(Action action)
        {
            Show(null);
            return Task.Run(action).ContinueWith(t =>
            {
                Close();
                // Close runs before the result is read, so the box closes even when the action
                // failed; the exception then faults the returned task.
                t.GetAwaiter().GetResult();
            });
        }

        public async Task ShowWaitBox(Func<Task> action)
        {
            Show(null);
            try
            {
                await action();
            }
            finally
            {
                Close();
            }
        }
    }
}
