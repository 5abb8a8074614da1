/*
 * Extension methods that a PrismApplication chains during start-up to show a splash screen, start
 * automatic updates and create the main shell. UseSplashScreen and UseAutoUpdate return the same
 * application so calls can be chained. UseBaseShell returns the shell instead and is called from
 * CreateShell.
 */
using DevExpress.Xpf.Core;
using Prism.Unity;
using System;
using System.Windows.Threading;
using Unity;
using AlriVik.Common.Config;
using AlriVik.Frame;
using AlriVik.Frame.Controls.SplashScreen;
using ZALRIZA.AutoUpdate;

namespace AlriVik.DeskApplication
{
    /// <summary>
    /// app扩展方法集合
    /// </summary>
    public static class App
    {
        /// <summary>
        /// 使用splash加载窗体
        /// </summary>
        /// <param name="application">应用程序</param>
        /// <param name="splashConfiguration">加载Splash定制配置</param>
        /// <returns></returns>
        public static PrismApplication UseSplashScreen(this PrismApplication application,Action<SplashScreenView> splashConfiguration)
        {
            DXSplashScreen.Show<SplashScreenView>(() =>
              {
                  // With a null configuration the splash view is shown without the custom
                  // configuration step.
                  if (splashConfiguration != null)
                  {
                      SplashScreenView.SplashConfiguration(splashConfiguration);
                  }
              });
            return application;
        }

        /// <summary>
        /// 使用自动更新
        /// </summary>
        /// <param name="application">应用程序</param>
        /// <returns></returns>
        public static PrismApplication UseAutoUpdate(this PrismApplication application)
        {
            // The update configuration URL comes from the AppSet singleton settings.
            AutoUpdate.Start(AppSet.Instance.UpdateConfigUrl);
            return application;
        }

        /// <summary>
        /// 基于BaseShell 启用外壳
        /// </summary>
        /// <returns></returns>
        public static BaseShell UseBaseShell(this PrismApplication application)
        {
            var shell=application.Container.GetContainer().Resolve<BaseShell>();
            // Without registration, Unity would build a new BaseShell for each resolve;
            // registering the resolved object makes later resolves of BaseShell return this same
            // instance.
            application.Container.GetContainer().RegisterInstance<BaseShell>(shell);
            return shell;
        }
    }
}
