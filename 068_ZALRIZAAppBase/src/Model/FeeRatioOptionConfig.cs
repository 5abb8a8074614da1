using System.Diagnostics;
using ZALRIZA.AppBase.FrameCore;
using static ZALRIZA.AppBase.Model.FactorSetting.FeeTemDeploy;
using ZALRIZA.BasicDevelopmentKit.Config;


namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// The debugger shows the option and item, which makes duplicate entries easy to tell apart.
    /// </summary>
    [DebuggerDisplay("{OptionID} {OptionName} {ItemName} ")]
    public class FeeRatioOptionConfig : AModel, IConfig<FeeRatioOptionConfig>
    {
        /// <summary>
        /// Builds a new empty instance each time it is read, so changes to one instance never reach
        /// the next.
        /// </summary>
        public FeeRatioOptionConfig Default => new FeeRatioOptionConfig();
        /// <summary>
        /// 级数配置编号  对应  FeeRatioFactorSetting 的ID 
        /// </summary>
        public string OptionID { get; set; }

        /// <summary>
        /// 选项名称
        /// </summary>
        public string OptionName { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public TemDeployType Type { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        public string ItemID { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string ItemValue { get; set; }
    }
}
