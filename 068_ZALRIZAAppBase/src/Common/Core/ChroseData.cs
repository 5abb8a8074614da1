/*
 * A plain data holder with settable properties only and no logic or checks. Callers fill and read
 * its three prices and its two type values as they need.
 */
namespace ZALRIZA.AppBase.Common.Core
{
    /// <summary>
    /// 选择人材机时选中的一行：来源表的编码、名称、规格、单位、价格，以及它的工料机类型和来源表类型
    /// </summary>
    public class ChroseData
    {
        /// <summary>来源行的编码（ID）</summary>
        public string Code { get; set; }
        public string Name { get; set; }
        public string Specs { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
        public decimal LimitPrice { get; set; }
        public decimal SubPrice { get; set; }
        public string Memo { get; set; }
        public GljType GljType { get; set; }
        /// <summary>来源表（人工、材料、机械、配合比、中间单价、费用）</summary>
        public MMMSA TableType { get; set; }
    }
}
