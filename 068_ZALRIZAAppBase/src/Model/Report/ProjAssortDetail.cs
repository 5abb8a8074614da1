/*
 * One detail row under a ProjAssort header, naming that header by ASS_Assort_ID and the Assort
 * navigation, with labelled prices, limit prices, their subtotals and the quantity.
 */
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class ProjAssortDetail : AModel
    {
        public string ASS_Assort_ID { get; set; }
        public string DetailCode { get; set; }

        [ReportField("名称")]
        public string Name { get; set; }

        [ReportField("单位")]
        public string Unit { get; set; }

        [ReportField("单价")]
        public decimal Price { get; set; }

        [ReportField("限价")]
        public decimal LimitPrice { get; set; }

        [ReportField("单价合计")]
        public decimal SubPrice { get; set; }

        [ReportField("限价合计")]
        public decimal SubLimitPrice { get; set; }

        [ReportField("数量")]
        public decimal SubAmount { get; set; }
        public decimal FAmount { get; set; }
        public string Memo { get; set; }

        /// <summary>
        /// Typed as object, so the sequence column can hold a number or text.
        /// </summary>
        [ReportField("序号")]
        public object ODR { get; set; }

        public virtual ProjAssort Assort { get; set; }
    }
}
