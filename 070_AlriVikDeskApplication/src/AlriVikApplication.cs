/*
 * Base Prism application that sets up the Unity container, the main shell window, region adapters,
 * logging and global exception handling. Prism calls RegisterTypes, which keeps the Unity
 * container and registers the ILog and IWaitBoxProvider singletons. Prism then calls CreateShell,
 * which gets the shared BaseShell through App.UseBaseShell and lets a subclass adjust it in
 * InitBaseShell. The Log property resolves ILog lazily, so it only works once RegisterTypes has
 * registered it. RegisterShell relies on the container kept by RegisterTypes.
 * UseUnhandledException routes UI-thread and app-domain exceptions to one handler that logs them
 * and shows a message box.
 */
using DevExpress.Xpf.Core;
using Prism.Ioc;
using Prism.Regions;
using Prism.Unity;
using System;
using System.Windows;
using Unity;
using System.ComponentModel;
using AlriVik.Infrastucture;
using AlriVik.Common.Config;
using System.Windows.Threading;
using AlriVik.Frame;
using AlriVik.Frame.Common.DevPrismAdper;
using AlriVik.Frame.Controls.SplashScreen;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.DeskApplication
{
    /// <summary>
    /// 应用程序
    /// </summary>
    public abstract class AlriVikApplication : PrismApplication
    {
        /// <summary>
        /// Assigned in RegisterTypes and null before that, so RegisterShell must not run earlier.
        /// </summary>
        protected IUnityContainer UnityContainer;
        /// <summary>
        /// Cache for the Log property, filled on first access.
        /// </summary>
        private ILog _Log;
        /// <summary>
        /// 日志类
        /// </summary>
        protected ILog Log => _Log ?? (_Log = Container.Resolve<ILog>());

        /// <summary>
        /// 初始化外壳之前，可以自行处理外壳程序的操作方式
        /// </summary>
        /// <param name="shell"></param>
        protected virtual void InitBaseShell(BaseShell shell)
        {
        }

        /// <summary>
        /// 创建外壳,主窗体
        /// </summary>
        /// <returns></returns>
        protected override Window CreateShell()
        {
            //使用默认外壳
            var shell = App.UseBaseShell(this);

            //初始化外壳操作
            InitBaseShell(shell);

            //返回主窗体
            return shell.MainWindow;
        }

        /// <summary>
        /// 配置区域适配
        /// </summary>
        /// <param name="regionAdapterMappings"></param>
        protected override void ConfigureRegionAdapterMappings(RegionAdapterMappings regionAdapterMappings)
        {
            //调用模块适配器，将容器传递进去
            AdapterHelper.ConfigureRegionAdapterMappings(Container, regionAdapterMappings);
        }

        /// <summary>
        /// 配置容器定位器
        /// </summary>
        protected override void ConfigureServiceLocator()
        {
            base.ConfigureServiceLocator();
        }

        /// <summary>
        /// 在容器中注册类型。
        /// </summary>
        /// <param name="containerRegistry">The container were types are registered.</param>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            //获取容器,合并外部的容器
            UnityContainer = containerRegistry.GetContainer();

            //注册日志
            containerRegistry.RegisterSingleton<ILog, Log>();

            //注册waitbox服务
            containerRegistry.RegisterSingleton<IWaitBoxProvider, WaitBoxProvider>();

            // This is the first use of Log, so ILog is resolved here; if it ran before the
            // RegisterSingleton call, resolving the interface would fail.
            Log.Trace("begin:RegisterTypes");
        }

        /// <summary>
        /// 加载外壳,默认使用框架提供的外壳进行注册，继承使用其它外壳，请重写
        /// </summary>
        protected virtual void RegisterShell(string ShellUri)
        {
            // The URI is stored on a static member of BaseShell before BaseShell is registered as
            // the IShell singleton.
            BaseShell.ShellUri = ShellUri;
            UnityContainer.RegisterSingleton<IShell, BaseShell>();
        }

        /// <summary>
        /// 全局异常捕获
        /// </summary>
        protected void UseUnhandledException()
        {
            // Dispatcher events cover UI-thread exceptions and can be marked handled, while the
            // app-domain event also sees other threads but cannot keep the process alive.
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject is typed as object, and a thrown value that is not an Exception
                // is ignored here.
                if (e.ExceptionObject is Exception)
                {
                    WriteLogMessage((Exception)e.ExceptionObject);
                }
            }
            catch (Exception exception)
            {
                // If logging or the message box throws, the new exception goes through the same
                // path once more; a second failure escapes the handler.
                WriteLogMessage(exception);
            }
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                WriteLogMessage(e.Exception);
                // Handled is set only after logging succeeds, so the application keeps running; if
                // WriteLogMessage throws first, the original exception stays unhandled.
                e.Handled = true;
            }
            catch (Exception exception)
            {
                WriteLogMessage(exception);
            }
        }

        private void WriteLogMessage(Exception ex)
        {
            // The log entry gets an empty message plus the full exception, while the user sees
            // only ex.Message.
            Log.Error("", ex);
            var msgInfo = ex.Message;
            MessageBox.Show(msgInfo);
        }
    }
}
