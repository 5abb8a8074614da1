/*
 * Report row for one list entry, carrying PID, ODR, ODRInChilds and Level for IIdPid and IODR.
 * Quantities and unit prices sit beside their totals, with ReportField labels for export.
 * Read-only properties derive flags and an ID from ChangeFormula and Reference. InvGroup points to
 * another row of the same type, and FeeFormulas, RcjAmounts, AppendCols and Tag carry attached
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    /// <summary>
    /// DebuggerDisplay shows name, price, total, amount, GroupType and InvType in the debugger. The
    /// class-level ReportField labels the list as a whole.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Name} - Price:{Price} - Total:{Total} - Amount:{Amount}-GroupType:{GroupType}-InvType:{InvType}")]
    [ReportField("清单列表")]
    public class InvDetail : AModel, IIdPid, IODR
    {
        public string PID { get; set; }

        [ReportField("序号")]
        public string ItemNumber { get; set; }

        [ReportField("项目编码")]
        public string ItemCode { get; set; }

        /// <summary>
        /// Holds an ID of the Fee in this namespace, which wins over WandH.Fee because types of the
        /// enclosing namespace take precedence over using directives; the MetaField shows that
        /// Fee's Name.
        /// </summary>
        [MetaField(typeof(Fee), ValueMember = "ID", DisplayMember = "Name", AlwaysQuerySource = true)]
        public string FetchFeeID { get; set; }

        [ReportField("名称")]
        public string Name { get; set; }

        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "Material_Unit", DisplayName = "单位")]
        public string Unit { get; set; }

        [ReportField("工程数量")]
        public decimal Amount { get; set; }
        public bool IsAmountPercent { get; set; }
        /// <summary>
        /// True only when ChangeFormula is non-empty and contains at least one ASCII letter of
        /// either case: "1.2*a" gives true, and "1.2*3" gives false.
        /// </summary>
        public bool HasA => !string.IsNullOrEmpty(ChangeFormula) && System.Text.RegularExpressions.Regex.IsMatch(ChangeFormula, "[a-z]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        /// <summary>
        /// Contains is ordinal and case-sensitive, so "sum(x)" counts, while "SUM(x)" makes HasA
        /// true but HasASum false.
        /// </summary>
        public bool HasASum => HasA && ChangeFormula.Contains("sum");

        [ReportField("条目号")]
        public int ODR { get; set; }
        public int ODRInChilds { get; set; }

        [ReportField("级别")]
        public int Level { get; set; }
        public string Reference { get; set; }
        public bool IsNotNullReference => !string.IsNullOrEmpty(Reference);
        /// <summary>
        /// Only a null Reference falls back to ID. An empty string is returned as is, even though
        /// IsNotNullReference is false for it.
        /// </summary>
        public string RID => Reference ?? ID;

        [ReportField("建安单价")]
        public decimal Price { get; set; }

        [ReportField("建安合价")]
        public decimal Total { get; set; }
        public bool Contract { get; set; }
        public string MainTechCode { get; set; }

        public decimal FixturePrice { get; set; }
        public decimal FixtureTotal { get; set; }

        [ReportField("设备单价")]
        public decimal DrivePrice { get; set; }

        [ReportField("设备合价")]
        public decimal DriveTotal { get; set; }
        public string ShiGongFangFa { get; set; }
        public string GongXu { get; set; }

        [ReportField("备注")]
        public string Memo { get; set; }
        public bool IsSum { get; set; }
        public decimal OtherPrice { get; set; }
        public decimal OtherTotal { get; set; }
        public string WorkContent { get; set; }
        public string GuiGeXingHao { get; set; }
        public string XiangMuTeZheng { get; set; }
        public decimal ManualNum { get; set; }
        public decimal MaterialNum { get; set; }
        public decimal MachineNum { get; set; }
        public string ChangeFormula { get; set; }
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvDetail_Print")]
        public string Print { get; set; }

        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvGroup_Types", DisplayName = "工程类型")]
        public string GroupType { get; set; }

        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvGroup_JAFenLie", DisplayName = "建安分类")]
        public string JianAnFeiLei { get; set; }
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvGroup_GongChengYiMin", DisplayName = "工程或移民")]
        public string GongChengYiMin { get; set; }
        /// <summary>
        /// Self-reference to another InvDetail, so a row can point at a grouping row of the same
        /// type.
        /// </summary>
        [ReportField("InvGroup")]
        public virtual InvDetail InvGroup { get; set; }

        /// <summary>
        /// Qualified with WandH because InvDetail inside this namespace resolves to this report
        /// class.
        /// </summary>
        [MetaField(typeof(WandH.InvDetail.INVType), DisplayName = "清单类型")]
        public WandH.InvDetail.INVType InvType { get; set; }

        /// <summary>
        /// Extra columns keyed by name, with no fixed set of keys.
        /// </summary>
        public IDictionary<string, object> AppendCols { get; set; }

        public virtual IEnumerable<FeeFormula> FeeFormulas { get; set; }
        public virtual IEnumerable<RcjAmount> RcjAmounts { get; set; }

        public object Tag { get; set; }
    }
}
