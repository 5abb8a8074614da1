/*
 * Prism module that registers the report page view model under the name "Page_Report" as an
 * AViewModel. It keeps the Unity container in a static field for code outside injection, and once
 * initialized it calls ResData.ClreaTempDir.
 */
using Module.ReportXlsx.Common;
using Module.ReportXlsx.Main;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Unity;
using AlriVik.Frame;
using AlriVik.Frame.ViewModel;

namespace Module.ReportXlsx
{
    [Module(ModuleName = "报表")]
    public class ModuleFactory : ModuleBase
    {
        BaseShell shell;
        public static IUnityContainer StaticContainer;
        public ModuleFactory(IUnityContainer Container) : base(Container)
        {
            // Each construction overwrites the static field, so the most recently created module's
            // container wins.
            StaticContainer = Container;
        }

        public override void OnInitialized(IContainerProvider containerProvider)
        {
            ResData.ClreaTempDir();
        }

        public override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.Register<AViewModel, MainPageViewModel>("Page_Report");
        }

        public override void Entrance(object param)
        {
        }
    }
}
