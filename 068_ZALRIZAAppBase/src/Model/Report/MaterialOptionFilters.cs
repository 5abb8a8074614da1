/*
 * Lists the filters for choosing which materials go into an exported report, each with a
 * Description label. Values run from 0 to 10 with no gaps.
 */
using System.ComponentModel;

namespace ZALRIZA.AppBase.Model.Report
{
    /// <summary>
    /// 导出报表筛选数据
    /// </summary>
    public enum MaterialOptionFilters
    {
        /// <summary>
        /// Being 0, None is what default(MaterialOptionFilters) and unset fields resolve to.
        /// </summary>
        [Description("全部")]
        None = 0,

        [Description("甲供")]
        MasterGive = 1,

        [Description("投标人提供")]
        BidderGive = 2,

        [Description("主材")]
        IsMainMaterial = 3,

        [Description("次材")]
        NotIsMainMaterial = 4,

        [Description("电风水")]
        DFS = 5,
        /// <summary>
        /// From here to the end, each Description is the member name repeated as English text.
        /// </summary>
        [Description("MasterOnly")]
        MasterOnly = 6,
        [Description("TransmittalOnly")]
        TransmittalOnly = 7,
        [Description("GiveMasterOnly")]
        GiveMasterOnly = 8,
        [Description("TransmittalOnly_ButNotGiveMaster")]
        TransmittalOnly_ButNotGiveMaster = 9,
        [Description("ExceptNotPowerMaterial")]
        ExceptNotPowerMaterial = 10,
    }
}
