/*
 * Holds the DFS page's three station frames, one each for the electric, wind and water kinds, and
 * reads all three from the VmUnity.Instance singleton when constructed so the page can bind to
 * them. Page gives typed access to the hosting view.
 */
#region using

using System.Reactive.Linq;
using System.Windows;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using Unity;
using ZALRIZA.AppBase.DbCore;
using System.Reflection;
using System.ComponentModel;
using Module.JalleRix.Common;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

#endregion

namespace Module.JalleRix.Components.DFS
{
    public class DFSMainPageViewModel : PageViewModel
    {
        /// <summary>
        /// 电vm
        /// </summary>
        public DfsStationFrame VmElectricStation { get; set; }
        /// <summary>
        /// 风
        /// </summary>

        public DfsStationFrame VmWindStation { get; set; }
        /// <summary>
        /// 水
        /// </summary>

        public DfsStationFrame VmWaterStation { get; set; }
        /// <summary>
        /// Uses an as cast, so this is null when View is null or is of another type.
        /// </summary>
        public DFSMainPage Page => View as DFSMainPage;

        public DFSMainPageViewModel(IUnityContainer Container) : base(Container)
        {
            VmElectricStation = VmUnity.Instance.NewVmElectricStation;
            VmWindStation = VmUnity.Instance.NewVmWindStation;
            VmWaterStation = VmUnity.Instance.NewVmWaterStation;
        }
    }
}
