/*
 * Flyout item that shows a new base-price frame at 800 by 400, with the RcjBasePrice row that
 * matches the given ID focused.
 */
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Grid;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Universal.FlyoutConter;
using Unity;
using ZALRIZA.AppBase.Common;
using AlriVik.Frame.Common;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Components.FlyoutConter
{
    public class FlyoutItemRcjBasePrice : FlyoutItemBase
    {
        public FrameViewCore PageVm { get; set; }

        public FlyoutItemRcjBasePrice(IUnityContainer container) : base(container)
        {
            PageVm = VmUnity.Instance.NewRcjBasePriceFrame;
        }

        public override FrameworkElement RefContent => PageVm.Content;
        protected override void _initFlyout(FrameworkElement Target, string id)
        {
            Flyout.Width = 800;
            Flyout.Height = 400;
            // Takes the first RcjBasePrice row in the frame's buffer with that ID, and its Item1
            // goes to SetFocused on the same frame whose content is shown.
            var semiItem = PageVm.DataView.BufferTo<RcjBasePrice>(m => m.ID == id).FirstOrDefault();
            PageVm.SetFocused(semiItem.Item1);
        }

        public override void Dispose()
        {
            // Disposes the frame created in the constructor.
            PageVm.Dispose();
        }
    }

}
