/*
 * Five user flags for this report, each shown under its Field display name: merge repeated prices,
 * hide fee rates, skip the material-labour-machine lines, skip the price-difference detail, and
 * swap price and quantity.
 */
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class SemiUnivalentFeeFormulaOption : IReportOption
    {
        [UserOption(IsOption = true)]
        [Field(DisplayName = "合并打印重复单价")]
        public bool IsRepeatPrint { get; set; }

        [UserOption(IsOption = true)]
        [Field(DisplayName = "不显取费的费率")]
        public bool IsNotPrintFeeRadio { get; set; }

        [UserOption(IsOption = true)]
        [Field(DisplayName = "不打印工料机")]
        public bool IsNotPrintRcj { get; set; }

        [UserOption(IsOption = true)]
        [Field(DisplayName = "不打印价差明细")]
        public bool IsNotPrintJc { get; set; }

        [UserOption(IsOption = true)]
        [Field(DisplayName = "交换单价和数量位置")]
        public bool IsChangePriceAmount { get; set; }
    }
}
