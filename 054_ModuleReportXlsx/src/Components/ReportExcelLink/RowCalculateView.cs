/*
 * Holds one fee-formula row of a calculation sheet together with the cell arguments for its sub
 * price, price and sub amount.
 */
using Module.ReportXlsx.Components.ReportExcelLink;
using OfficeOpenXml;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.Report;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RowCalculateView
    {
        private LinkSheetBase sheet;

        public RowCalculateView(LinkSheetBase sheet)
        {
            this.sheet = sheet;
        }

        public FeeFormula Modal { get; set; }

        public SheetArgs SubPrice { get; set; }

        public SheetArgs Price { get; set; }

        public SheetArgs SubAmount { get; set; }

        /// <summary>
        /// Classifies the row by its RcjCode, so Modal must be set before this is read.
        /// </summary>
        public bool IsFQT => this.Modal.RcjCode.GetRowMMMSA() == MMMSA.辅;

        public bool IsFeeFormula => Modal.IsFeeFormula;
    }
}
