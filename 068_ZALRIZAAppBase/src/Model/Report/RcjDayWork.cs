/*
 * Day-work line of the report, mapped to the RCJ_DayWork table, with labelled sequence, code,
 * name, unit, spec, amount, price, total, GljType, memo and IsUsed columns; ChangeFormula and
 * FormatPrice carry no label.
 */
using SQLite;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    [Table("RCJ_DayWork")]
    public class RcjDayWork : AModel
    {
        [ReportField("序号")]
        public int ODR { get; set; }

        [ReportField("明细编号")]
        public string DetailCode { get; set; }

        [ReportField("名称")]
        public string Name { get; set; }

        [ReportField("单位")]
        public string Unit { get; set; }

        [ReportField("规格型号")]
        public string Specs { get; set; }

        [ReportField("数量")]
        public decimal Amount { get; set; }

        /// <summary>
        /// Price and SubPrice are nullable, so a row can hold no price at all, as distinct from a
        /// zero price.
        /// </summary>
        [ReportField("预算单价")]
        public decimal? Price { get; set; }
        public string ChangeFormula { get; set; }
        public decimal FormatPrice { get; set; }


        [ReportField("合价")]
        public decimal? SubPrice { get; set; }

        [ReportField("归属")]
        public int GljType { get; set; }

        [ReportField("备注")]
        public string Memo { get; set; }

        [ReportField("用到的材料")]
        public bool IsUsed { get; set; }
    }
}
