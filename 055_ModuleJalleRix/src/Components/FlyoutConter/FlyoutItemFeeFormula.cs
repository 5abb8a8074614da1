/*
 * Flyout item that shows a fee item tree frame for the fee owning a given fee item, sized 1000 by
 * 500.
 */
using DevExpress.Xpf.Editors.Flyout;
using Module.JalleRix.Common;
using Module.JalleRix.Components.FetchFee;
using Module.JalleRix.Components.Universal.FlyoutConter;
using Unity;
using ZALRIZA.AppBase.Common;
using AlriVik.Frame.Common;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.DataView;
using DevExpress.Xpf.Bars;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Components.FlyoutConter
{
    public class FlyoutItemFeeFormula : FlyoutItemBase
    {
        public FeeItemFrameTree PageVm { get; set; }


        public FlyoutItemFeeFormula(IUnityContainer container) : base(container)
        {
            PageVm = VmUnity.Instance.NewFeeItemFrame;
        }

        public override FrameworkElement RefContent => PageVm.Content;

        protected override void _initFlyout(FrameworkElement Target, string id)
        {
            // id is looked up as a FeeItem in the frame's cache, and its Fee_ID then picks the Fee
            // whose tree and name are used.
            var feeItem = PageVm.dbCache.Item<FeeItem>(id);
            var fee = PageVm.dbCache.Item<Fee>(feeItem.Fee_ID);
            Flyout.Width = 1000;
            Flyout.Height = 500;
            PageVm.Fee = fee;
            // Show assigns Title from its name argument after this method returns, so this value
            // is replaced there.
            Title = fee.Name;
        }

        public override void Dispose()
        {
            PageVm.Dispose();
        }
    }
}
