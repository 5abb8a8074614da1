using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlreVia;
using AuditStorageUnit;
using CyveviaSystemTypes;
using DelphiUnityUnit;
using MvFundamentalDataUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using PrintFundamentalDataUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// Tests in the PrintTexts collection are not run in parallel with each other, which matters
    /// because this test writes a file into the shared program folder.
    /// </summary>
    [Collection("PrintTexts")]
    public class PrintFundamentalDataTests
    {
        static List<string> BodyRows(TCyveviaReport Report)
        {
            List<string> Rows = new List<string>();
            foreach (TPage Page in Report.PageColl)
                foreach (TRowObj Row in Page.Body)
                    Rows.Add(string.Join("|", Row.ColumnColl.Cast<TPrnTextObj>().Select(T => T.Text)));
            return Rows;
        }

        // A file with its current year and the fundamental data form opened from its tree.
        static TAuditStorageUnit NewUnit(out TMvFundamentalDataModel Form, out TMvFormItemMd Item)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            Years.AddModel(new TMd("current"), false);
            Item = (TMvFormItemMd)Unit.GetTreeModel(true).AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "fundamental data", "Grunddata", 3, "{F0D}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            // After Execute the item hands out the form model, so fields are set only once it has
            // run.
            Item.Execute();
            Form = (TMvFundamentalDataModel)Item.GetAuditFormMd();
            return Unit;
        }

        /// <summary>
        /// Casts straight to TStrMd, so an unknown id or a field of another type throws instead of
        /// being skipped.
        /// </summary>
        static void Set(TMd Form, string Id, string Value)
        {
            ((TStrMd)Form.FindModel(Id, false)).Value = Value;
        }

        [Fact]
        public void FundamentalDataPrintoutPrintsTheCompanyAndItsInvestmentsWithTheirTotals()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TAuditStorageUnit Unit = NewUnit(out TMvFundamentalDataModel Form, out TMvFormItemMd Item);
            Set(Form, "firmname-edit", "Firm AB");
            Set(Form, "corporate-idno-edit", "556677-8899");
            Set(Form, "telephone-prefix-edit", "+46");
            Set(Form, "telephone-ac-edit", "08");
            Set(Form, "telephone-number-edit", "123 45");
            TGridMd Investments = (TGridMd)Form.FindModel("investments", false);
            // Grid row 1 is printed as the A kind and row 2 as the B kind. Row 2 has no votes set,
            // so it prints 0.
            TMvUtil.SetGridCell(Investments, "number-of-share", 1, 1500);
            TMvUtil.SetGridCell(Investments, "number-of-votes", 1, 1500);
            TMvUtil.SetGridCell(Investments, "nominal-capital", 1, 150000.0);
            TMvUtil.SetGridCell(Investments, "number-of-share", 2, 500);
            TMvUtil.SetGridCell(Investments, "nominal-capital", 2, 5000.5);
            string Texts = Path.Combine(TMEPGlobal.ProgramPath, "FundamentalData.txt");
            // 80 lines, so every caption index from 0 to 79 has a text.
            File.WriteAllLines(Texts, Enumerable.Range(0, 80).Select(I => "L" + I).ToArray());
            try
            {
                TPrintFundamentalData Report = new TPrintFundamentalData("Grunddata", Unit, Item, Item.GetMvAddress());
                Manager.Print(Report);
                List<string> Rows = BodyRows(Report);
                // The separator is read at run time, so the expected amounts match the current
                // locale.
                string Sep = Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString();

                Assert.Equal(new[] { "Grunddata", "L0", "L1|Firm AB", "L2|556677-8899" }, Rows.Take(4).ToArray());
                // the telephone number's fields joined
                Assert.Contains("L13|+46 08 123 45", Rows);
                // a field not filled in leaves out its caption too (the mobile and fax numbers)
                Assert.DoesNotContain(Rows, R => R.StartsWith("L14|") || R.StartsWith("L15|"));
                // the investments: each kind with its shares, votes and capital (thousands grouped), then the totals
                Assert.Contains("A-andele|1 500|1 500|0" + Sep + "00|150 000" + Sep + "00", Rows);
                Assert.Contains("B-andele|500|0|0" + Sep + "00|5 000" + Sep + "50", Rows);
                // Totals: shares 1500 + 500 = 2 000, votes 1500 + 0 = 1 500, capital 150000 +
                // 5000.5 = 155 000.50. The fourth column is blank in the totals row.
                Assert.Contains("I alt:|2 000|1 500| |155 000" + Sep + "50", Rows);
            }
            finally
            {
                // Deleted even when an assertion fails, so no other printout picks up these test
                // captions.
                File.Delete(Texts);
            }
        }
    }
}
