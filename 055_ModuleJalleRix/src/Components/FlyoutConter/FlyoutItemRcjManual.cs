/*
 * Flyout item for manual resources: it focuses the matching RcjManual row in the view model's
 * manual frame and shows the factor frame's view.
 */
using DevExpress.Xpf.Editors.Flyout;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Manual;
using Module.JalleRix.Components.Universal.FlyoutConter;
using Unity;
using ZALRIZA.AppBase.Common;
using AlriVik.Frame.Common;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using ZALRIZA.AppBase.DataView;

namespace Module.JalleRix.Components.FlyoutConter
{
    public class FlyoutItemRcjManual : FlyoutItemBase
    {
        public ManualManPageViewModel PageVm { get; set; }
        public ZALRIZA.AppBase.Model.WandH.RcjManual Parent { get; set; }

        public FlyoutItemRcjManual(IUnityContainer container) : base(container)
        {
            PageVm = VmUnity.Instance.NewManualManPageViewModel;
        }

        /// <summary>
        /// The shown content is the factor view, not the manual list in which _initFlyout sets the
        /// focus.
        /// </summary>
        public override FrameworkElement RefContent => PageVm.VmFactor.View;
        protected override void _initFlyout(FrameworkElement Target, string id)
        {
            Flyout.Width = 800;
            Flyout.Height = 300;
            // Takes the first RcjManual row in the manual frame's buffer whose ID equals id, and
            // its Item1 is focused.
            var semiItem = PageVm.VmManual.DataView.BufferTo<ZALRIZA.AppBase.Model.WandH.RcjManual>(m => m.ID == id).FirstOrDefault();
            PageVm.VmManual.SetFocused(semiItem.Item1);
        }

        public override void Dispose()
        {
            PageVm.Dispose();
        }
    }
}
