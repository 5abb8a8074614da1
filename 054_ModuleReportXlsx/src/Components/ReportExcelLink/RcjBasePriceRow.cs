/*
 * Holds, for one RcjAmount model, the sheet it came from and the cells bound to its amount, price,
 * limit price and unit, plus every bound cell keyed by string.
 */
using System.Collections.Generic;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RcjBasePriceRow
    {
        private readonly LinkSheetBase sheet;

        public RcjBasePriceRow(LinkSheetBase sheet)
        {
            this.sheet = sheet;
        }

        public RcjAmount Modal { get; set; }

        public SheetArgs Amount { get; set; }
        public SheetArgs Price { get; set; }

        public SheetArgs LimitPrice { get; set; }
        public SheetArgs Unit { get; set; }

        public Dictionary<string, SheetArgs<RcjAmount>> AllArgs { get; set; }

    }
}
