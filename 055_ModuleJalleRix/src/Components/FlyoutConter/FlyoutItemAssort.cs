/*
 * Flyout item that shows the detail frame of a new assort main-page view model, with the assort
 * row whose ID matches the given one focused in the list frame.
 */
using DevExpress.Xpf.Editors.Flyout;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Universal.FlyoutConter;
using Unity;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using Module.JalleRix.Components.Assort;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using ZALRIZA.AppBase.DataView;

namespace Module.JalleRix.Components.FlyoutConter
{
    public class FlyoutItemAssort : FlyoutItemBase
    {
        public AssortMainPageViewModel PageVm { get; set; }

        public FlyoutItemAssort(IUnityContainer container) : base(container)
        {
            PageVm = VmUnity.Instance.NewAssortMainPageViewModel;
        }

        public override FrameworkElement RefContent => PageVm.FrameAssortDetail.Content;
        protected override void _initFlyout(FrameworkElement Target, string id)
        {
            Flyout.Width = 1200;
            Flyout.Height = 300;
            // Takes the first buffered ProjAssort row whose ID equals id, and passes its Item1 to
            // SetFocused on the same frame.
            var assortItem = PageVm.FrameAssort.DataView.BufferTo<ProjAssort>(m => m.ID == id).FirstOrDefault();
            PageVm.FrameAssort.SetFocused(assortItem.Item1);
        }

        public override void Dispose()
        {
            // Disposes the view model created in the constructor; the base class calls this from
            // RemCurrent.
            PageVm.Dispose();
        }
    }
}
