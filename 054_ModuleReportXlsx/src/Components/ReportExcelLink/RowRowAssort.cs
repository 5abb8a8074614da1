/*
 * Links each ProjAssort model on a sheet to its bound cells and builds price formulas from its
 * component cells. CreateLink groups cells by model and then by split key, as the machine link
 * does, and stores one RowAssort per model. It then calls RefRCJBasePrice, which sums
 * amount-times-price terms of the components into the model's price cell and fills each
 * component's price and subtotal cells.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RowAssort
    {
        private readonly LinkSheetBase sheet;

        public RowAssort(LinkSheetBase sheet)
        {
            this.sheet = sheet;
        }

        public ProjAssort Modal { get; set; }
        public SheetArgs Price { get; set; }

        /// <summary>
        /// Cells by group key, then by last split part; a repeated last part keeps only its first
        /// cell.
        /// </summary>
        public Dictionary<string, Dictionary<string, SheetArgs<ProjAssort>>> AllArgs { get; set; }
    }

    public class RowRowAssort : SheetLinkBase
    {
        private LinkSheetBase sheet;

        private List<RowAssort> RowAssorts { get; set; }

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {
            this.sheet = sheet;
            var rowRcjMachine = sheet
                .Rows<ProjAssort>()
                .GroupBy(m => m.WriteObj)
                .ToDictionary(m => m.Key, m1 => m1.GroupBy(m2 =>
                {
                    var str = m2.CurlyBracketsSplit.ToList();
                    if (str.Contains("Each"))
                    {
                        return str[1];
                    }
                    else
                    {
                        return str.Last();
                    }
                }))
                .Select(f => new RowAssort(sheet)
                {
                    Modal = f.Key,
                    Price = f.Value.FirstOrDefault(m => m.Key == "Price")?.FirstOrDefault(),
                    AllArgs = f.Value.ToDictionary(m => m.Key, m1 => m1.GroupBy(m2 => m2.CurlyBracketsSplit.Last()).ToDictionary(m3 => m3.Key, m4 => m4.First()))
                });
            // Filled only on the first call; later calls reuse these rows.
            RowAssorts = RowAssorts ?? (RowAssorts = rowRcjMachine.ToList());

            RefRCJBasePrice();
        }

        public void RefRCJBasePrice()
        {
            foreach (var item in RowAssorts)
            {
                var ids = item.Modal.Details.Select(m => m.DetailCode);
                // Only groups whose key matches a detail code count as components. fx is a
                // deferred query, so its terms are recomputed when the loop below enumerates it
                // again. Example: details C1 and C2, C1 with SubAmount at B5 and Price at C5, C2
                // with no SubAmount, give the price formula "B5*C5".
                var fx = item.AllArgs.Where(m => ids.Contains(m.Key))
                    .Select(m =>
                    {
                        m.Value.TryGetValue("SubAmount", out var a);
                        m.Value.TryGetValue("Price", out var p);
                        var f = "";
                        // A component without both an amount and a price cell adds an empty term,
                        // which is left out of the joined formula.
                        if (a != null && p != null)
                        {
                            f = $"{a.Address}*{p.Address}";
                        }
                        return new
                        {
                            k = m,
                            format = f,
                            matertial = item.Modal.Details.First(m1 => m1.DetailCode == m.Key)
                        };
                    });
                if (item.Price != null)
                    item.Price.Formula = string.Join("+", fx.Select(m => m.format).Where(s => !string.IsNullOrEmpty(s)));
                foreach (var f in fx)
                {
                    f.k.Value.TryGetValue("SubAmount", out var a);
                    f.k.Value.TryGetValue("Price", out var p);
                    f.k.Value.TryGetValue("SubPrice", out var p1);
                    // The unit price is looked up by component code with the detail's unit and
                    // price, and goes to the component's price cell only when that cell exists.
                    var unitPrice = this.sheet.RLSheetDic.RcjBase.GetUnitPrice(f.k.Key, f.matertial.Unit, f.matertial.Price);
                    p?.NotNullFormula(unitPrice);
                    // The subtotal formula needs all three cells; otherwise SubPrice is left as it
                    // was.
                    if (p != null && a != null && p1 != null)
                    {
                        p1.Formula = $"{a.Address}*{p.Address}";
                    }
                }
            }
        }
    }
}
