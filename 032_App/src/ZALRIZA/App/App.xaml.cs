/*
 * Customizes application startup for a Prism and Unity WPF program on a DevExpress theme.
 * OnStartup installs unhandled-exception handling, a splash screen wrapped in auto-update, and the
 * configured theme, then hands over to the base startup. RegisterTypes adds view-model, login and
 * configuration services, plus web-service and edit-value generics, to the container.
 * InitBaseShell configures the shell's settings page, menu, tab headers and title.
 * ConfigureModuleCatalog scans a Modules folder.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;
using ZALRIZA.BasicDevelopmentKit.Config;
using AlriVik.Frame;
using AlriVik.Frame.Module;
using AlriVik.Frame.UserManager;
using AlriVik.Infrastucture.Interface;
using AlriVik.DataManager;
using AlriVik.Common.Config;
using Unity.Lifetime;
using System.Windows.Controls;
using AlriVik.Frame.Common;
using System;
using Unity;
using AlriVik.DeskApplication;
using AlriVik.Infrastucture;
using AutoMapper;
using AlriVik.Frame.Controls.SplashScreen;

namespace ZALRIZA.App
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    internal partial class App : AlriVikApplication
    {
        /// <summary>
        /// 启动事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            UseUnhandledException();
            // The splash screen's title label is enlarged to font size 40 before the splash result
            // is passed on to auto-update.
            AlriVik.DeskApplication.App.UseAutoUpdate(AlriVik.DeskApplication.App.UseSplashScreen(this, a =>
            {
                a.LabTitle.FontSize = 40;
            }));
            // The theme is assigned before base.OnStartup, so it is already in place when the base
            // startup runs.
            ApplicationThemeHelper.ApplicationThemeName = AppSet.Instance.ThemeName;
            base.OnStartup(e);
        }
        /// <summary>
        /// 注册类型
        /// </summary>
        /// <param name="containerRegistry"></param>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Base registrations run first, and the registrations below are added after them.
            base.RegisterTypes(containerRegistry);

            RegisterShell(@"pack://application:,,,/ZALRIZA.App;component/Themes/Shell.xaml");
            containerRegistry.RegisterSingleton<IViewModelFactor, ViewModelFactory>();
            containerRegistry.RegisterSingleton<IUserLoginViewModel, ZALRIZA.AppBase.FrameCore.UserLoginViewModel>();
            containerRegistry.RegisterInstance<AppConfigModel>(AppSet.Instance);

            // The open generic is registered with container-controlled lifetime, so each closed
            // type is a singleton built through its IUnityContainer constructor.
            UnityContainer.RegisterType(typeof(IWebService<>), typeof(WebService<>), new ContainerControlledLifetimeManager(), new Unity.Injection.InjectionConstructor(typeof(IUnityContainer)));
            // Registering the concrete generic the same way lets WebService<T> be resolved
            // directly with the same lifetime rules.
            UnityContainer.RegisterType(typeof(WebService<>), typeof(WebService<>), new ContainerControlledLifetimeManager(), new Unity.Injection.InjectionConstructor(typeof(IUnityContainer)));

            // Transient lifetime gives a new EditValue<T> on every resolve.
            UnityContainer.RegisterType(typeof(EditValue<>), typeof(EditValue<>), new TransientLifetimeManager());
            Log.Trace($"end:RegisterTypes");
        }
        /// <summary>
        /// 初始化base shell
        /// </summary>
        protected override void InitBaseShell(BaseShell shell)
        {
            Log.Trace($"begin:InitBaseShell");

            // Both pages go into the same settings region, in this order.
            shell.RegionManager.RegisterViewWithRegion("REGION_APPSETPAGE", typeof(AlriVik.Frame.Shell.AppSetting.GlobalConfigPage));

            shell.RegionManager.RegisterViewWithRegion("REGION_APPSETPAGE", typeof(ZALRIZA.AppBase.Config.SlsdAppConfig));

            // The window title comes from this configuration read, not from AppSet.Instance.
            var appCfg = new ZALRIZA.BasicDevelopmentKit.Config.ConfigurationBuilder<AppConfigModel>().Read();
            shell.MainMenu.Visibility = Visibility.Collapsed;
            shell.DocumentGroup.ShowTabHeaders = false;
            shell.MainWindow.Title = appCfg.AppSubTitle;

            Log.Trace($"end:InitBaseShell");

        }
        /// <summary>
        /// 初始化模块catalog
        /// </summary>
        /// <param name="moduleCatalog"></param>
        protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
            Log.Trace($"begin:ConfigureModuleCatalog");
            // Modules are loaded from the Modules folder under the application base directory. The
            // callback registers each given assembly's data services and AutoMapper mappings in
            // this same container.
            ModuleLoad.LoadSubdirectory(moduleCatalog, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules"), assembly =>
             {
                 assembly.RegisterIDataService(UnityContainer);
                 assembly.RegisterAutoMapper(this.UnityContainer);
             });
            Log.Trace($"end:ConfigureModuleCatalog");

        }

        private void OnAppStartup_UpdateThemeName(object sender, StartupEventArgs e)
        {
        }
    }
}
