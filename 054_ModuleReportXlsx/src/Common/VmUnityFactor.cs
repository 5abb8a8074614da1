/*
 * Builds report-module view models from the static Unity container through a lazily created
 * singleton. Each property creates a new instance on every read. It either pairs a view model with
 * its toolbar, or registers the view model with its view on a page factory.
 */
using Module.ReportXlsx.Components.Configuration;
using Module.ReportXlsx.Components.FacotrExplePage;
using Module.ReportXlsx.Components.ReportDesign;
using Unity;
using ZALRIZA.AppBase.Extensions;
using AlriVik.Frame;

namespace Module.ReportXlsx.Common
{
    public class VmUnityFactor
    {
        private static VmUnityFactor _instance;
        public static VmUnityFactor Instance => _instance ?? (_instance = new VmUnityFactor(ModuleFactory.StaticContainer));

        readonly IUnityContainer Container;
        public VmUnityFactor(IUnityContainer Container)
        {
            this.Container = Container;
        }
        /// <summary>
        /// After creation, the field tree binds its toolbar, while the property grid below passes
        /// no setup action.
        /// </summary>
        public ReportFieldTreeViewModel NewReportFieldTree => Container.BarInPageFactor<ReportFieldTreeViewModel, ReportFieldTreeToolBar>(a =>
        {
            a.BinddingBar();
        });

        /// <summary>
        /// The view model and its view are registered first, and Combin is called last.
        /// </summary>
        public ReportDesignPageViewModel NewReportDesignPage => Container.Factor<PageViewModelFactory, ReportDesignPageViewModel>(a =>
        {
            a.Register<ReportDesignPageViewModel>();
            a.RegisterView<ReportDesignPage>();
            a.Combin();
        });
        public Common.Control.PropertyGridViewModel NewPropertyGrid => Container.BarInPageFactor<Common.Control.PropertyGridViewModel, Common.Control.PropertyGridToolBar>(null);
        public Components.ReportTree.ReportTreePageViewModel NewReportTreePageViewModel => Container.Factor<PageViewModelFactory, Components.ReportTree.ReportTreePageViewModel>(a =>
        {
            a.Register<Components.ReportTree.ReportTreePageViewModel>();
            a.RegisterView<Components.ReportTree.ReportTreePage>();
            a.Combin();
        });
    }
}
