/*
 * Links the fee-formula rows of a calculation-view sheet. On first CreateLink each record gets a
 * RowCalculateView holding its SubPrice, Price and SubAmount cells. Formulas are then written in a
 * fixed order: base unit prices, fee rates, row totals and finally group and formula totals, with
 * later steps overwriting earlier ones. The worksheet is recalculated and each evaluated cell is
 * checked against the model's value. RefOutSubPrice lets a bill-of-quantities link reference the
 * last fee row of an item.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using FeeFormula = ZALRIZA.AppBase.Model.Report.FeeFormula;
using InvDetail = ZALRIZA.AppBase.Model.Report.InvDetail;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RowCalculateViewLink : SheetLinkBase
    {

        private LinkSheetBase sheet;

        private List<RowCalculateView> RowFeeFormulas { get; set; }

        public IEnumerable<object> Rows
        {
            get
            {
                return RowFeeFormulas;
            }
        }

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {
            this.sheet = sheet;
            // Rows are built only once; a later CreateLink reuses them and rewrites the formulas.
            this.RowFeeFormulas = RowFeeFormulas ?? (RowFeeFormulas = this.sheet.RowFiledDic<FeeFormula>().Select(f =>
            {
                var c = new RowCalculateView(sheet);
                c.Modal = f.Key;
                c.SubPrice = f.Value.GetSheetArg( "SubPrice");
                c.Price = f.Value.GetSheetArg( "Price");
                c.SubAmount = f.Value.GetSheetArg( "SubAmount");
                return c;
            }).ToList());
            // Order matters: SumHorizontalTotal overwrites SubPrice and SubAmount,
            // SumVerticalTotal then overwrites SubPrice again, and Checked must come last to see
            // the final formulas.
            RefRCJBasePrice();
            RefFeePrice();
            SumHorizontalTotal();
            SumVerticalTotal();
            Checked();


        }

        protected override void Checked()
        {
            // Evaluates all formulas so each cell's computed result can be passed to FormatChecked
            // with the model value.
            sheet.Worksheet.Calculate();
            foreach (var item in RowFeeFormulas)
            {
                FormatChecked(item.SubPrice.ERBMap, item.Modal.SubPrice);
                FormatChecked(item.Price.ERBMap, item.Modal.Price);
                FormatChecked(item.SubAmount.ERBMap, item.Modal.SubAmount);
            }
        }

        private void RefRCJBasePrice()
        {
            foreach (var item in RowFeeFormulas.Where(m => m.IsFeeFormula == false))
            {
                var res = sheet.RLSheetDic.RcjBase.GetUnitPrice(item.Modal.RcjCode, item.Modal.Unit, item.Modal.Price);
                // Price is linked to the base sheet only when a unit-price reference was found,
                // the row is not FQT and FreeBase is not -1.
                if (res != null && item.IsFQT == false && item.Modal.FreeBase != -1)
                    item.Price.NotNullFormula(res);
            }
        }

        private void RefFeePrice()
        {
            RowFeeLink FeeLink;
            // Without a linked fee-cache sheet the fee rates keep their printed values.
            if (!sheet.RLSheetDic.TryGetSheetLink(LinkType.FEE缓存对象, out FeeLink))
                return;
            foreach (var item in RowFeeFormulas.Where(m => m.IsFeeFormula))
            {
                // The parent's FetchFeeID is the code matched against the fee rows' 标识 value.
                var invRow = item.Modal.Parent as InvDetail;
                var radio = FeeLink.GetFeeRadio(invRow.FetchFeeID, item.Modal.Name);
                if (item.Modal.Unit == "%" && radio != null)
                    item.SubAmount.Formula = radio.FullAddress;
            }
        }

        private void SumHorizontalTotal()
        {
            foreach (var item in RowFeeFormulas)
            {
                // Example for percent rows: a non-FQT row with SubAmount 5 and Price 2000 gives
                // ROUND((5*0.01)*2000,2) = 100. An FQT row derives the rate instead: SubPrice 100
                // over Price 2000 gives 5.
                if (item.Modal.Unit == "%")
                {
                    if (item.IsFQT == true)
                    {
                        var formula = $"ROUND(({item.SubPrice.Address}/{item.Price.Address})*100,2)";
                        item.SubAmount.Formula = formula;
                    }
                    else
                    {
                        var formula = $"ROUND(({item.SubAmount.Address}*0.01)*{item.Price.Address},2)";
                        item.SubPrice.Formula = formula;
                    }

                }
                else
                {
                    // Other units multiply amount by price, e.g. 3 × 10 gives 30.
                    var formula = $"ROUND({item.SubAmount.Address}*{item.Price.Address},2)";
                    item.SubPrice.Formula = formula;
                }
            }
        }

        private void SumVerticalTotal()
        {
            foreach (var item in RowFeeFormulas.GroupBy(m => m.Modal.Parent))
            {
                var list = item.ToList();
                foreach (var f in list)
                {
                    // A row with child rows (PID equal to its ID) gets the sum of their SubPrice
                    // cells, e.g. "C5+C6"; a non-empty FormulaRes then overrides that for
                    // non-percent rows.
                    var res = list.Where(m => m.Modal.PID == f.Modal.ID);
                    if (res.Count() > 0)
                        f.SubPrice.Formula = string.Join("+", res.Select(m => m.SubPrice.Address));
                    var formulaStr = updateFormula(list, f.Modal);
                    if (!string.IsNullOrEmpty(formulaStr) && f.Modal.Unit != "%")
                        f.SubPrice.Formula = formulaStr;
                }
            }
        }

        /// <summary>
        /// Turns the FormulaRes text into an Excel formula by putting each named row's SubPrice
        /// address in its placeholder. A name with no matching row becomes "无", and that token is
        /// then removed together with the operator before it (after it, for the first name). Empty
        /// FormulaRes returns "".
        /// </summary>
        private string updateFormula(IEnumerable<RowCalculateView> fs, FeeFormula ff)
        {
            if (string.IsNullOrEmpty(ff.FormulaRes))
                return "";
            var fes = ff.FormulaRes.SplitOperation();
            // Each name from FormulaRes maps to the SubPrice address of the first same-named row
            // in the group. string.Format fills the placeholders by position, so they must follow
            // SplitOperation's order.
            var objs = ff.FormulaRes.SplitOperation()
                 .Select(m => fs.FirstOrDefault(mm => mm.Modal.Name == m)?.SubPrice.Address ?? "无")
                  .Where(m => !string.IsNullOrEmpty(m))
                  .ToArray();
            var tmpStr = ff.FormulaRes.FormulaToPlaceholder();
            var tmpOutStr = string.Format(tmpStr, objs);
            // With FormulaRes "A+B" and no row B, the text "C5+无" becomes "C5".
            tmpOutStr = Regex.Replace(Regex.Replace(tmpOutStr, @"\W+无", ""), @"^无[+\-*/]?", "");
            return tmpOutStr;
        }

        public string RefOutSubPrice(InvDetail inv)
        {
            // Takes the last fee row whose parent has the item's ID.
            var fee = RowFeeFormulas.Where(m => (m.Modal.Parent as InvDetail).ID == inv.ID).LastOrDefault();
            if (fee != null)
            {
                decimal tmpPrice = (decimal)fee.SubPrice.ERBArg.Value;
                // The row's evaluated SubPrice is compared with the item's price to choose a plain
                // reference or a scaled formula.
                return sheet.ConvertUnit(fee.SubPrice, tmpPrice, inv.Price);
            }
            return null;

        }

    }
}
