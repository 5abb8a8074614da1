/*
 * Flyout item that shows a new material frame grid at 1200 by 500 and focuses the material row
 * whose ID matches the one passed to Show.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Editors.Flyout;
using MahApps.Metro.IconPacks;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Material;
using Module.JalleRix.Components.Universal.FlyoutConter;
using Unity;
using ZALRIZA.AppBase.Common;
using AlriVik.Frame.Common;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using ZALRIZA.AppBase.DataView;
using DevExpress.Xpf.Bars;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.Controls;
using DevExpress.Xpf.Grid;

namespace Module.JalleRix.Components.FlyoutConter
{
    public class FlyoutItemMaterial : FlyoutItemBase
    {
        public MaterialFrameGrid PageVm { get; set; }
        public ZALRIZA.AppBase.Model.WandH.RcjMaterial Parent { get; set; }
        public ZALRIZA.AppBase.Model.WandH.RcjMaterial Detail { get; set; }

        public FlyoutItemMaterial(IUnityContainer container) : base(container)
        {
            // The created frame must be a MaterialFrameGrid, since the as cast gives null
            // otherwise and RefContent, _initFlyout and Dispose all read PageVm.
            PageVm = VmUnity.Instance.NewRcjMaterialFrame as MaterialFrameGrid;
        }

        public override FrameworkElement RefContent => PageVm.Content;
        protected override void _initFlyout(FrameworkElement Target, string id)
        {
            Flyout.Width = 1200;
            Flyout.Height = 500;
            // The same grid both lists the materials and receives focus, so the shown content and
            // the focused row belong to one frame.
            var semiItem = PageVm.DataView.BufferTo<ZALRIZA.AppBase.Model.WandH.RcjMaterial>(m => m.ID == id).FirstOrDefault();
            PageVm.SetFocused(semiItem.Item1);
        }

        public override void Dispose()
        {
            PageVm.Dispose();
        }
    }
}
