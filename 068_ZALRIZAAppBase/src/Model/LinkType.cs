/*
 * Lists the link targets a row can point to, each paired with a Description attribute from
 * System.ComponentModel that gives its display label. The stored integers are not contiguous, so
 * casting a count or index to this enum will not land on members.
 */
using System.ComponentModel;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// NotLink is 0, and every later member takes an odd value from 3 to 51 in steps of two, so
    /// default(LinkType) is NotLink.
    /// </summary>
    public enum LinkType
    {
        [Description("不链接")]
        NotLink = 0,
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
        /// <summary>
        /// From here on the members are named in Chinese, and each Description repeats the member
        /// name exactly.
        /// </summary>
        [Description("工程量清单名称")]
        工程量清单名称 = 27,
        [Description("计算其它金额")]
        计算其它金额 = 29,
        [Description("分部分项")]
        分部分项 = 31,
        [Description("措施项目")]
        措施项目 = 33,
        [Description("其它项目")]
        其它项目 = 35,
        [Description("独立人材机")]
        独立人材机 = 37,
        [Description("FEE缓存对象")]
        FEE缓存对象 = 39,
        [Description("检验批分类")]
        检验批分类 = 41,
        [Description("模板FX")]
        模板FX = 43,
        [Description("FR_计算书")]
        FR_计算书 = 45,
        [Description("FR_分部_分析")]
        FR_分部_分析 = 47,
        [Description("FR_单位_分析")]
        FR_单位_分析 = 49,
        [Description("FR_单位_费用")]
        FR_单位_费用 = 51,
    }
}
