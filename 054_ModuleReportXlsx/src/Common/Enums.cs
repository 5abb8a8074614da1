/*
 * Three enums used by the report module. SourceItem gives explicit numbers 1 to 13 after None,
 * which is implicitly 0. Both SourceItem and PropertFlag carry a Description caption on every
 * member.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Module.ReportXlsx.Common
{
    /// <summary>
    /// Members have no explicit values, so their numbers follow declaration order.
    /// </summary>
    public enum AdvancePropertyBag
    {
        DataSourceName,
        ProjectX,
        DuplicateHeaderFoote,
        ExcelSheet
    }
    /// <summary>
    /// With these explicit values, reordering members keeps each one's number.
    /// </summary>
    public enum SourceItem
    {
        [Description("无")]
        None,
        [Description("人工")]
        RcjManual = 1,
        [Description("材料")]
        RcjMaterial = 2,
        [Description("机械")]
        RcjMachine = 3,
        [Description("取费信息")]
        FEE_Fee = 4,

        [Description("计日工")]
        RcjDayWork = 5,

        [Description("混凝土(配合比)")]
        SourceAssort = 6,
        [Description("混凝土(砂浆材料)")]
        SourceAssortDetail = 7,

        [Description("清单单价分析")]
        InvFeeFormula = 8,

        [Description("清单分类分项")]
        InvGroup = 9,

        [Description("人材机需用量")]
        SourceRcjAmount = 10,

        [Description("电风水")]
        SourceDFS = 11,

        [Description("中间单价分析")]
        SourceSemiFormula = 12,

        [Description("措施工程总价承包")]
        InvLumpContract = 13,
    }
    public enum PropertFlag
    {
        [Description("无")]
        None,
        [Description("过滤")]
        Filter,
        [Description("选项")]
        Option
    }

}
