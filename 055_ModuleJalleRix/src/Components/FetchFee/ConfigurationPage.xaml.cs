/*
 * Hosts the fee configuration controls: its two buttons forward their default click to commands on
 * the bound view model, and CreateUI fills a dynamic layout group with option editors built from
 * fee deployment entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Module.JalleRix.Common;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Infrastucture.Event;
using ZALRIZA.AppBase.Model;

namespace Module.JalleRix.Components.FetchFee
{
    /// <summary>
    /// FeeConfigurationPage.xaml 的交互逻辑
    /// </summary>
    public partial class FeeConfigurationPage : UserControl
    {
        public FeeConfigurationPage()
        {
            InitializeComponent();
            // The commands are named by string here, so these names must match the command
            // properties on FeeConfigurationPageViewModel or the buttons do nothing.
            EventCommand.EventToCommand(this.btn_编制模式, "DefaultButtonClick", "ChangeFeeTemplateCommand");
            EventCommand.EventToCommand(this.btn_工程性质, "DefaultButtonClick", "ChangeTemDeployMasterCommand");
        }

        public void CreateUI(List<FeeTemDeploy> TemDeployOptions, Dictionary<string, FeeRatioOptionConfig> pairs)
        {
            // Only entries whose TypeEx is neither TemDeploy nor None get editors, and pairs is
            // passed on unchanged to the factory.
            FactorOptionCreate.CreateUIMultipleGroup(TemDeployOptions.Where(m => m.TypeEx != FeeTemDeploy.TemDeployType.TemDeploy && m.TypeEx != FeeTemDeploy.TemDeployType.None), pairs, this.layoutGroupDynamic);
        }
    }
}
