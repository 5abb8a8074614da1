/*
 * Regenerates the fee frame each time the project's fee template manager reports an option change.
 */
using Module.JalleRix.Common;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using Unity;

namespace Module.JalleRix.Components.FetchFee
{
    public class FeeManPageViewModel : PageViewModel
    {
        public FeeViewModel VmFee => VmUnity.Instance.FeeFrame as FeeViewModel;
        public FeeConfigurationPageViewModel VmFeeConfiguration => VmUnity.Instance.FeeConfigurationPageViewModel;
        public FeeManPageViewModel(IUnityContainer Container) : base(Container)
        {
            // VmFee is fetched on each event, so the fee frame current at that moment is
            // regenerated.
            dbProject.FeeTemplateManager.OnOptionChanged += (s, e) => { VmFee.Generate(); };
        }
    }
}
