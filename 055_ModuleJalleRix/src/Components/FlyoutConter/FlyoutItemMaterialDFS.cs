/*
 * Flyout item for the electric, wind and water station frames: the constructor picks the station
 * view model from the MMMSA value, and the content is a DfsPage bound to it.
 */
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Grid;
using Module.JalleRix.Common;
using Unity;
using ZALRIZA.AppBase.Common;
using AlriVik.Frame.Common;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model.WandH;
using System;
using Module.JalleRix.Components.DFS;
using Module.JalleRix.Components.Universal.FlyoutConter;
using ZALRIZA.AppBase.FrameCore;

namespace Module.JalleRix.Components.FlyoutConter
{
    public class FlyoutItemMaterialDFS : FlyoutItemBase
    {
        public MMMSA DSFType { get; set; }
        public DfsStationFrame PageVm { get; set; }

        public FlyoutItemMaterialDFS(IUnityContainer container, MMMSA dfs) : base(container)
        {
            DSFType = dfs;
            // Only Electric, Wind and Water are accepted; any other value throws, after the base
            // constructor has already added the flyout to the shell grid.
            switch (DSFType)
            {
                case MMMSA.Electric:
                    PageVm = VmUnity.Instance.NewVmElectricStation;
                    break;
                case MMMSA.Wind:
                    PageVm = VmUnity.Instance.NewVmWindStation;
                    break;
                case MMMSA.Water:
                    PageVm = VmUnity.Instance.NewVmWaterStation;
                    break;
                default:
                    throw new Exception("");
            }
        }

        /// <summary>
        /// A new DfsPage is built on each read, and Show reads it once.
        /// </summary>
        public override FrameworkElement RefContent => new DfsPage() { DataContext = PageVm, };
        protected override void _initFlyout(FrameworkElement Target, string id)
        {
            // Only the size is set here, and the id is not used to focus a row.
            Flyout.Width = 1000;
            Flyout.Height = 600;
        }

        public override void Dispose()
        {
            PageVm.Dispose();
        }
    }
}
