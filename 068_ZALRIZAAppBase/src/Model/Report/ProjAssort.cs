/*
 * Report header for one concrete mix, with labelled columns for list name, name, unit, price,
 * limit price, part, grades, mix ratios, slump and memo, and its detail rows in Details.
 */
using System.Collections.Generic;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class ProjAssort : AModel
    {
        [ReportField("序号")]
        public int ODR { get; set; }

        [ReportField("清单名称")]
        public string InvName { get; set; }

        [ReportField("混凝土名称")]
        public string Name { get; set; }

        [ReportField("单位")]
        public string Unit { get; set; }

        [ReportField("单价")]
        public decimal Price { get; set; }

        [ReportField("限价")]
        public decimal LimitPrice { get; set; }

        [ReportField("工程部位")]
        public string EngineerDepart { get; set; }

        [ReportField("混凝土强度等级")]
        public string ConcreteGrade { get; set; }

        [ReportField("水泥强度等级")]
        public string CementGrade { get; set; }

        [ReportField("级配")]
        public string MixtureRatio { get; set; }

        [ReportField("水灰比")]
        public string WaterCementRatio { get; set; }

        [ReportField("坍落度")]
        public string DiposeRatio { get; set; }

        [ReportField("备注")]
        public string Memo { get; set; }
        /// <summary>
        /// Holds the ProjAssortDetail rows. Unlike Fee.FeeDetails, this list has no OneToMany
        /// attribute; each detail names its header through ASS_Assort_ID and Assort.
        /// </summary>
        public virtual List<ProjAssortDetail> Details { get; set; }
    }
}
