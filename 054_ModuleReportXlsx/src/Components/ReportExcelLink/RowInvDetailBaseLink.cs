/*
 * Wraps each InvDetail row placed on a sheet with its cell arguments and writes Excel formulas
 * that tie the rows together. The base link sums child rows, whose PID equals the parent's ID,
 * into the parent's Total and DriveTotal cells. It makes a leaf total Amount times Price, then
 * recalculates the sheet and marks cells that disagree with the model. The derived link skips that
 * check. Depending on the link type, it either points at the base link's cells or builds fee
 * subtotals down the rows and across the fee columns.
 */
using OfficeOpenXml;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using InvDetail = ZALRIZA.AppBase.Model.Report.InvDetail;
using Fee = ZALRIZA.AppBase.Model.WandH.Fee;
using FeeItem = ZALRIZA.AppBase.Model.WandH.FeeItem;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    /// <summary>
    /// The methods below treat each cell argument as possibly absent and check it for null before
    /// writing.
    /// </summary>
    public class RowInvDetail
    {
        private LinkSheetBase sheet;

        public RowInvDetail(LinkSheetBase sheet)
        {
            this.sheet = sheet;
        }

        public InvDetail Modal { get; set; }

        public SheetArgs Amount { get; set; }

        public SheetArgs Price { get; set; }

        public SheetArgs Total { get; set; }

        public SheetArgs DrivePrice { get; set; }

        public SheetArgs DriveTotal { get; set; }

        public SheetArgs Fee合计 { get; set; }

        /// <summary>
        /// Keyed by field name; SumHorizontalFeeTotal uses it to find the fee columns of a row.
        /// </summary>
        public Dictionary<string, SheetArgs<InvDetail>> AllArgs { get; set; }
    }

    public class RowInvDetailBaseLink : SheetLinkBase
    {
        protected LinkSheetBase sheet;

        public IEnumerable<RowInvDetail> RowInvDetails { get; set; }

        public IEnumerable<object> Rows => RowInvDetails;

        protected void CreateInit(LinkSheetBase sheet, LinkType linkKey)
        {
            this.sheet = sheet;
            // The query is deferred and re-creates RowInvDetail objects on each enumeration.
            // Formulas still persist because setting SheetArgs.Formula writes straight into the
            // worksheet cell.
            RowInvDetails = from f in sheet.RowFiledDic<InvDetail>()
                                       let b = new RowInvDetail(sheet)
                                       {
                                           Modal = f.Key,
                                           AllArgs = f.Value,
                                           Total = f.Value.GetSheetArg("Total"),
                                           Price = f.Value.GetSheetArg("Price"),
                                           Amount = f.Value.GetSheetArg("Amount"),
                                           DrivePrice = f.Value.GetSheetArg("DrivePrice"),
                                           DriveTotal = f.Value.GetSheetArg("DriveTotal"),
                                           Fee合计 = f.Value.GetSheetArg("合计"),
                                       }
                                       select b;
        }

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {   
            // Rows must be built before formulas are written, and the check must come last.
            CreateInit(sheet, linkKey);
            _link();
            Checked();
        }

        protected override void Checked()
        {
            ExcelWorksheet rLSheet = sheet.Worksheet;
            // Recalculating first makes the cell texts reflect the formulas just written.
            rLSheet.Calculate();
            foreach (var item in RowInvDetails)
            {
                // No null check is made here, so every row must map Price, Total, DrivePrice and
                // DriveTotal.
                FormatChecked(item.Price.ERBMap, item.Modal.Price);
                FormatChecked(item.Total.ERBMap, item.Modal.Total);
                FormatChecked(item.DrivePrice.ERBMap, item.Modal.DrivePrice);
                FormatChecked(item.DriveTotal.ERBMap, item.Modal.DriveTotal);
            }
        }



        private void _link()
        {
            foreach (var item in RowInvDetails)
            {
                // With children whose Totals sit in F5 and F6, the parent Total becomes "F5+F6".
                var datas = RowInvDetails.Where(m => m.Modal.PID == item.Modal.ID);
                if (datas.Count() > 0)
                {
                    if (item.Total != null)
                    {
                        item.Total.Formula = string.Join("+", datas.Select(m => m.Total.Address));
                    }
                    if (item.DriveTotal != null)
                        item.DriveTotal.Formula = string.Join("+", datas.Select(m => m.DriveTotal.Address));
                }
                else
                {
                    if (item.Total != null && item.Amount!=null && item.Price!=null)
                    {
                        // When a calculation-sheet link is registered, the leaf price cell takes
                        // its formula from that link's sub price for this row.
                        if (sheet.RLSheetDic.TryGetSheetLink(LinkType.FR_计算书, out RowCalculateViewLink rowCal))
                        {
                            item.Price.NotNullFormula(rowCal.RefOutSubPrice(item.Modal));
                        }
                        // A leaf total becomes, for example, "D7*E7".
                        item.Total.Formula = $"{item.Amount.Address}*{item.Price.Address}";
                    }
                    if (item.Amount != null && item.DrivePrice != null && item.DriveTotal != null)
                        item.DriveTotal.Formula = $"{item.Amount.Address}*{item.DrivePrice.Address}";
                }
            }
        }
    }

    public class RowInvDetailLink : RowInvDetailBaseLink
    {
        /// <summary>
        /// This is the sheet registry's base link; its rows supply the cells that are referenced
        /// here.
        /// </summary>
        RowInvDetailBaseLink InvBaseLink => sheet.RLSheetDic.InvRowBaseLink;

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {
            CreateInit(sheet, linkKey);
            // Other link types only get their rows built, with no formulas written.
            switch (linkKey)
            {
                case LinkType.FR_分部_分析:
                case LinkType.FR_单位_分析:
                    RefPrice();
                    break;
                case LinkType.FR_单位_费用:
                    {
                        // Runs before the horizontal sum. A row that has both children and a
                        // FetchFeeID ends with the horizontal formula.
                        SumVerticalFee合计();
                        SumHorizontalFeeTotal();
                        break;
                    }
                default:
                    break;
            }

        }

        private void RefPrice()
        {
            // Does nothing unless a calculation-sheet link is registered.
            if (!sheet.RLSheetDic.TryGetSheetLink(LinkType.FR_计算书, out RowCalculateViewLink rowCalculateViewLink)) return;
            foreach (var item in RowInvDetails)
            {

                // Rows are matched to the base link by ID. FullAddress carries the sheet name, so
                // these formulas point to the other sheet.
                var origin = InvBaseLink.RowInvDetails.FirstOrDefault(m => m.Modal.ID == item.Modal.ID);
                if (item.Price != null)
                    if (origin?.Price != null)
                        item.Price.Formula = origin.Price.FullAddress;

                if (item.Amount != null)
                    if (origin?.Amount != null)
                        item.Amount.Formula = origin.Amount.FullAddress;
                if (item.Total != null)
                    if (origin?.Total != null)
                        item.Total.Formula =origin.Total.FullAddress;

                // Only leaf rows get a local DriveTotal product.
                var datas = RowInvDetails.Where(m => m.Modal.PID == item.Modal.ID);
                if (datas.Count()==0)
                {
                    if (item.Amount != null && item.DrivePrice != null && item.DriveTotal != null)
                        item.DriveTotal.Formula = $"{item.Amount.Address}*{item.DrivePrice.Address}";
                }
            }
        }

        public void SumVerticalFee合计()
        {

            foreach (var item in RowInvDetails)
            {
                if (item.Fee合计 != null)
                {
                    // A parent's 合计 cell sums its children's 合计 cells.
                    var datas = RowInvDetails.Where(m => m.Modal.PID == item.Modal.ID);
                    if (datas.Count() > 0)
                    {
                        item.Fee合计.Formula = string.Join("+", datas.Select(m => m.Fee合计.Address));
                    }
                }


            }
        }

        private void SumHorizontalFeeTotal()
        {
            foreach (var item in RowInvDetails)
            {
                if (!string.IsNullOrEmpty(item.Modal.FetchFeeID))
                {
                    // First throws when no Fee has this code.
                    var fee = sheet.dbProject.dbCache.Items<Fee>(m => m.DIC_Code == item.Modal.FetchFeeID).First();
                    // The 合计 item is left out so the total does not include itself.
                    var feeItems = sheet.dbProject.dbCache.Items<FeeItem>(m => m.Fee_ID == fee.ID).Where(m => m.Name != "合计").Select(m => m.Name);
                    // Keeps only fee items that have a mapped cell on this row, in fee-item order.
                    // For example, items A, B and C with cells for A in G5 and C in I5 give
                    // "G5+I5".
                    var datas = feeItems.Join(item.AllArgs, f => f, b => b.Key, (f, b) => new { f, b }).Where(m => m.b.Value != null).Select(m => m.b.Value);
                    item.Fee合计.Formula = string.Join("+",datas.Select(m => m.Address).ToArray());

                }
            }
        }
    }
}
