/*
 * Builds one row object per RcjMachine model on a sheet and writes a formula into each row's price
 * cell. CreateLink groups the sheet's cells by model, then by a key taken from each cell's
 * curly-bracket split. It picks out the price and total cells and stores the rows, and
 * RefRCJBasePrice then reads those stored rows.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Model;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RowRcjMachineLink : SheetLinkBase
    {
        private LinkSheetBase sheet;

        private List<RowRcjMachine> RowRcjMachines { get; set; }

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {
            this.sheet = sheet;
            var rowRcjMachine = sheet
                .Rows<ZALRIZA.AppBase.Model.Report.RcjMachine>()
                .GroupBy(m => m.WriteObj)
                .ToDictionary(m => m.Key, m1 => m1.GroupBy(m2 =>
                {
                    // The group key is the second split part when the parts contain "Each", else
                    // the last part: ["Each","M1","Price"] gives "M1", and ["Price"] gives
                    // "Price".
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
                .Select(f => new RowRcjMachine(sheet)
                {
                    Modal = f.Key,
                    Price = f.Value.FirstOrDefault(m => m.Key == "Price")?.FirstOrDefault(),
                    OneTotol = f.Value.FirstOrDefault(m => m.Key == "OneTotol")?.FirstOrDefault(),
                    TwoTotol = f.Value.FirstOrDefault(m => m.Key == "TwoTotol")?.FirstOrDefault(),
                    ThreeTotol = f.Value.FirstOrDefault(m => m.Key == "ThreeTotol")?.FirstOrDefault(),
                    AllArgs = f.Value.ToDictionary(m => m.Key, m1 => m1.GroupBy(m2 => m2.CurlyBracketsSplit.Last()).ToDictionary(m3 => m3.Key, m4 => m4.First()))
                });
            // The list is built only on the first call; a later call keeps the earlier rows but
            // still rewrites their formulas.
            RowRcjMachines = RowRcjMachines ?? (RowRcjMachines = rowRcjMachine.ToList());

            RefRCJBasePrice();
        }

        public void RefRCJBasePrice()
        {
            foreach (var machine in RowRcjMachines)
            {
                if (machine.OneTotol != null && machine.TwoTotol != null && machine.Price != null)
                {
                    machine.Price.Formula = $"{machine.OneTotol.Address}+{machine.TwoTotol.Address}";
                }
                else if (machine.Price != null)
                {
                    // Without both totals, the price becomes the sum of the detail formats with
                    // empty ones skipped: formats "A", "", "B" give "A+B".
                    var formats = machine.MachineDetailInfo.Select(m => m.Format).Where(s => !string.IsNullOrEmpty(s));
                    machine.Price.Formula = string.Join("+", formats);
                }
            }
        }
    }
}
