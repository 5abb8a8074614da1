/*
 * Static getters that build a new view model on every read, with none cached. NewChroseRcj is
 * created directly with new, and the rest are built through the container, either paired with a
 * toolbar type or through a PageViewModelFactory registration.
 */
using Unity;
using Module.JalleRix.Components.Assort;
using Module.JalleRix.Components.Chrose;
using Module.JalleRix.Components.Foundation;
using Module.JalleRix.Components.Machine;
using Module.JalleRix.Components.Manual;
using Module.JalleRix.Components.Material;
using Module.JalleRix.Main.CreatePro;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Extensions;
using AlriVik.Frame;

namespace Module.JalleRix.Common
{
    public class VmUnityFactor
    {
        /// <summary>
        /// Read on every use, so it returns whatever ModelFactory.StaticContainer holds at that
        /// moment.
        /// </summary>
        static IUnityContainer Container => ModelFactory.StaticContainer;

        public static ChroseRcjViewmodel NewChroseRcj => new ChroseRcjViewmodel();
        public static GridViewModel<ManualAre> NewManualAre => Container.BarInPageFactor<GridViewModel<ManualAre>, ToolBarManualAre>();

        public static FoundAdvTreeViewModel NewFoundAdvTreeViewModel => Container.BarInPageFactor<FoundAdvTreeViewModel, FoundAdvToolBar>();
        public static CreateProViewModel NewCreateProVM => Container.Factor<PageViewModelFactory, CreateProViewModel>(a =>
        {
            a.Register<CreateProViewModel>();
            a.RegisterView<CreateProView>();
            a.Combin();
        });
        public static AssortFoundPageViewModel NewAssortFoundPageViewModel => Container.Factor<PageViewModelFactory, AssortFoundPageViewModel>(a =>
        {
            // Registers page and view model in a single two-type Register call, where the other
            // factories call Register and RegisterView separately.
            a.Register<AssortFoundPage, AssortFoundPageViewModel>();
            a.Combin();
        });
    }
}
