/*
 * Flyout item that shows the machine detail frame of a new machine management view model, with the
 * matching machine focused in the machine list frame.
 */
using DevExpress.Xpf.Editors.Flyout;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Universal.FlyoutConter;
using Unity;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using Module.JalleRix.Components.Machine;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using ZALRIZA.AppBase.DataView;

namespace Module.JalleRix.Components.FlyoutConter
{
    public class FlyoutItemMachine : FlyoutItemBase
    {
        MachineManPageViewModel PageVm { get; set; }

        public FlyoutItemMachine(IUnityContainer container) : base(container)
        {
            PageVm = VmUnity.Instance.NewMachineManPageViewModel;
        }

        public override FrameworkElement RefContent => PageVm.MachineDetailFrame.Content;
        protected override void _initFlyout(FrameworkElement Target, string id)
        {
            Flyout.Width = 1000;
            Flyout.Height = 300;
            // BufferTo filters the buffered RcjMachine rows by ID, and the first match's Item1 is
            // passed to SetFocused so that row becomes focused.
            var mmItem = PageVm.MachineFrame.DataView.BufferTo<RcjMachine>(m => m.ID == id).FirstOrDefault();
            PageVm.MachineFrame.SetFocused(mmItem.Item1);
        }

        public override void Dispose()
        {
            // Called by the base class after the flyout is removed from the shell grid.
            PageVm.Dispose();
        }
    }
}
