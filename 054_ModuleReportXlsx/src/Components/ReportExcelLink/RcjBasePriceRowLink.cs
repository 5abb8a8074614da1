/*
 * Builds one price entry for each RcjAmount row placed on the sheet, pairing the model with its
 * Price, LimitPrice, Amount and Unit cell arguments. Lookups then return cell references or an
 * Excel formula for a material code. CreateLink must run before GetPrice or GetUnitPrice, because
 * both read RcjPriceBases.
 */
using OfficeOpenXml;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RcjBasePriceRowLink : SheetLinkBase
    {
        protected LinkSheetBase sheet;

        public IEnumerable<RcjBasePriceRow> RcjPriceBases { get; set; }

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {
            this.sheet = sheet;
            // The query is deferred, so each enumeration builds fresh RcjBasePriceRow objects from
            // the sheet's current row map.
            RcjPriceBases = from f in sheet.RowFiledDic<RcjAmount>()
                            let b = new RcjBasePriceRow(sheet)
                            {
                                Modal = f.Key,
                                AllArgs = f.Value,
                                Price = f.Value.GetSheetArg("Price"),
                                LimitPrice =f.Value.GetSheetArg("LimitPrice"),
                                Amount = f.Value.GetSheetArg("Amount"),
                                Unit = f.Value.GetSheetArg("Unit"),
                            }
                            select b;
        }

        

        public RcjBasePriceRow GetPrice(string code)
        {
            // Returns null when no row has the code; with duplicate codes the first row wins.
            return RcjPriceBases.FirstOrDefault(m => m.Modal.Code == code);
        }

        public string GetUnitPrice(string code, string unit, decimal value)
        {
            var res = RcjPriceBases.FirstOrDefault(m => m.Modal.Code == code);
            // An unknown code gives null rather than a cell reference.
            if (res == null) return null;
            // Rows classed as 辅 always reference the plain Price cell, with no limit-price choice
            // or scaling.
            if (code.GetRowMMMSA() == MMMSA.辅)
            {
                return res.Price.FullAddress;
            }
            // The limit price is used only when it is positive and below the price: Price 10 with
            // LimitPrice 8 picks 8, while LimitPrice 0 or 12 picks 10. The next line picks the
            // matching cell.
            var price = res.Modal.LimitPrice > 0 && res.Modal.LimitPrice < res.Modal.Price ? res.Modal.LimitPrice : res.Modal.Price;
            var sheetPrice = res.Modal.LimitPrice > 0 && res.Modal.LimitPrice < res.Modal.Price ? res.LimitPrice : res.Price;
            // A scale factor is applied only when both the unit and the value differ. The ratio
            // is written in full, so price 1000 over value 3 divides by 333.33..., and a ratio
            // below 1 keeps its fraction.
            if ((res.Modal.Unit != unit && price != value))
            {
                var flag = price / value;
                // Invariant culture keeps a dot as the decimal separator in the formula whatever
                // the locale, and the result is rounded to 2 places.
                return $"ROUND({sheetPrice.FullAddress}/{flag.ToString(System.Globalization.CultureInfo.InvariantCulture)},2)";
            }
            return sheetPrice.FullAddress;
        }
    }
}
