using System.ComponentModel;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// Values are explicit and odd-numbered with gaps, so stored or persisted numbers stay tied to
    /// their meaning; never renumber an existing member.
    /// </summary>
    public enum LinkType
    {
        [Description("不链接")]
        NotLink = 0,
        /// <summary>
        /// NotPrint is distinct from NotLink: one suppresses the sheet, the other only drops its
        /// section link.
        /// </summary>
        [Description("不生成")]
        NotPrint = 3,
        [Description("投标总价")]
        ProjectInfo = 5,
        [Description("项目总价、清单分组")]
        InvGroup = 7,
        [Description("工程量清单")]
        InvDetail = 9,
        [Description("工程单价汇总")]
        InvFee = 11,
        [Description("单价分析")]
        CalculateView = 13,
        [Description("取费费率")]
        FeeItem = 15,
        [Description("人工")]
        Manual = 17,
        [Description("材料")]
        Material = 19,
        [Description("机械")]
        Machine = 21,
        [Description("配合比")]
        Assort = 23,
        [Description("中间单价")]
        Semi = 25,
    }
}
