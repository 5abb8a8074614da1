/*
 * Report option whose one setting, SumTypeEnum, selects one of the SumType summary modes nested
 * below. The MetaField on it offers those members to the user.
 */
using System.ComponentModel;
using AlriVik.Common.Attribute;
using AlriVik.Common.Extensions;

namespace ZALRIZA.AppBase.Model.Report
{
    public class RcjAmountOption:IReportOption
    {
        [MetaField(typeof(SumType), DisplayName = "汇总方式")]
        public SumType SumTypeEnum { get; set; }

        /// <summary>
        /// 汇总类型
        /// </summary>
        public enum SumType
        {
            /// <summary>
            /// Each Description holds the text shown for its member. All has value 0, so a new
            /// option starts with it, and members are numbered in declaration order.
            /// </summary>
            [Description("汇总(清单人材机费)")]
            All,
            [Description("汇总(机械)")]
            Machine,
            [Description("汇总(混凝土)")]
            Assort,
            [Description("汇总(中间单价)")]
            Semi,
            [Description("汇总(清单人材机)")]
            InvRcj,
            [Description("汇总(清单主材)")]
            InvRcjMainMaterial,
            [Description("人材机(基础链接表)专用")]
            InvRcjAll,
            [Description("设备费")]
            设备费,
            [Description("辅材与周转材料")]
            辅材与周转材料,
            [Description("半成品")]
            半成品,
            [Description("未计价材料")]
            未计价材料,
            [Description("未计价材料__消耗性材料和工作内容___2")]
            未计价材料__消耗性材料和工作内容___2
        }
    }
}
