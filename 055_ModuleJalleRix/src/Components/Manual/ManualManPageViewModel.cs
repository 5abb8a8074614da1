/*
 * Builds the manual-labour page from two parts: a lazily created factor configuration view model,
 * set up for the Manual template type in the constructor, and a manual grid taken from a shared
 * factory. A static helper opens a modal, fixed-size window listing the area classification index
 * and loads its rows asynchronously.
 */
using DynamicExpresso;
using Module.JalleRix.Common;
using System.Linq;
using System.Windows;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using static ZALRIZA.AppBase.Model.FactorSetting.FeeTemDeploy;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.Manual
{
    public class ManualManPageViewModel : PageViewModel
    {
        /// <summary>
        /// 配置
        /// </summary>
        FactorDeployConfigurationViewModel _VmManualConfig;
        /// <summary>
        /// 人工配置
        /// </summary>
        public FactorDeployConfigurationViewModel VmManualConfig => _VmManualConfig ?? (_VmManualConfig = base.Container.PConfigFactorCombin<FactorDeployConfigurationViewModel>());

        /// <summary>
        /// The as cast leaves VmManual null if the factory returns another grid type.
        /// </summary>
        public RcjManualFrameGrid VmManual { get; private set; } = VmUnity.Instance.NewRcjManualFrame as RcjManualFrameGrid;

        public ManualManPageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            // The first access of VmManualConfig creates it through the container and caches it in
            // the backing field.
            VmManualConfig.CreateUI(TemDeployType.Manual);
        }
        #region 地区划分
        public static void SeachManualArea()
        {
            // ShowDialog blocks until the window closes, so the using block disposes the grid only
            // after the user is done with it.
            using (var grid = VmUnityFactor.NewManualAre)
            {
                EditPanel panel = new EditPanel(grid.VmFactor.View) { Caption = "地区类别划分索引" };
                panel.CreateRCmd("关闭", dia =>
                {
                    dia.Close();
                });
                //查询数据
                grid.LoadAsync(() => DbFactorSetting.Instance.ManualAre.ToList());

                panel.ToForm(1000, 500, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen)
              .ShowDialog();
            }
        }
        #endregion
        public override void Dispose()
        {
            this.VmManual.Dispose();
        }
    }
}
