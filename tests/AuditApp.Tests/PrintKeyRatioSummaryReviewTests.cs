/*
 * Checks the key ratio summary review printout from start to finish. A storage unit is built with
 * two financial years and the review form, two key ratios and an annotation are filled in, and the
 * printed pages are read back as text rows. A PngGraph is installed as the graph instance so the
 * charts can be counted. The report's text file is written into the program folder first and
 * deleted afterwards. The collection attribute keeps this class from running side by side with
 * other tests that write such files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlreVia;
using AuditKeyRatioUnit;
using AuditStorageUnit;
using CyveviaSystemTypes;
using DelphiUnityUnit;
using GraphDotNetImplementationAssembly;
using MvKeyRatioSummaryReviewUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintKeyRatioSummaryReviewUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    [Collection("PrintTexts")]
    public class PrintKeyRatioSummaryReviewTests
    {
        /// <summary>
        /// Flattens a page body into one string per row, with cells joined by '|' and any non-text
        /// cell shown as "[picture]", so whole rows can be compared as arrays.
        /// </summary>
        static List<string> Rows(TPage Page)
        {
            return Page.Body.Cast<TRowObj>()
                .Select(R => string.Join("|", R.ColumnColl.Cast<TPrnObj>().Select(O => O is TPrnTextObj ? ((TPrnTextObj)O).Text : "[picture]")))
                .ToList();
        }

        [Fact]
        public void TheSummaryReviewPrintsTheKeyRatiosOfTheYearsTheAnnotationAndAChartOfEach()
        {
            // Registering the singleton first makes GetInstance(null) return the shared manager,
            // whose PreviewPages the last assert reads.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            // Builds root, then years, then current: the model branch the rest of the setup is
            // added to.
            Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            // The later year is added first, and it becomes value column 0 (Now) in the grid and
            // the first year column printed.
            Unit.FinancialYears.AddFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            Unit.FinancialYears.AddFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            TMvFormItemMd Item = (TMvFormItemMd)Unit.GetTreeModel(true).AddModel(new TMvFormItemMd("TMvKeyRatioSummaryReviewModel", "key-ratio-summary-review", "Nyckeltal", 3, "{K0R}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            Item.Execute();
            ((TStrMd)((TMvKeyRatioSummaryReviewModel)Item.GetAuditFormMd()).FindModel("annotations", false)).Value = "Soliditeten har stigit.";
            // The key ratios as the key ratio manager holds them for the two years.
            TAuditKeyRatioManager KeyRatios = Unit.AuditKeyRatioManager;
            TGridMd Grid = KeyRatios.GetGrid(KeyRatios.GetKeyRatioParentModel(true));
            // Traced through the report, Soliditet's 41.5 prints as 42 and 38.25 as 38.
            // Kassalikviditet's current 0.0 leaves its cell empty, so its row holds only the name
            // and 112.
            foreach (var Ratio in new[] { new { Name = "Soliditet", Now = 41.5, Before = 38.25 }, new { Name = "Kassalikviditet", Now = 0.0, Before = 112.0 } })
            {
                int Row = Grid.AddRow();
                KeyRatios.GetName(Grid, Row).Value = Ratio.Name;
                KeyRatios.GetValue(Grid, Row, 0).Value = Ratio.Now;
                KeyRatios.GetValue(Grid, Row, 1).Value = Ratio.Before;
            }
            PngGraph Graph = new PngGraph();
            // Every graph the report makes goes to this object, whose Files count shows one chart
            // drawn per year.
            GraphModule.NewGraphInstance = Graph;
            string Texts = Path.Combine(TMEPGlobal.ProgramPath, "KeyRatioSummaryReview.txt");
            // The three lines are the texts the report prints as heading, annotation title and
            // chart title, as the asserts below match them.
            File.WriteAllLines(Texts, new[] { "Nyckeltal", "Kommentar", "Diagram" });
            try
            {
                TPrintKeyRatioSummaryReview Report = new TPrintKeyRatioSummaryReview("Nyckeltal, sammanfattning", Unit, Item, Item.GetMvAddress());
                Manager.Preview(Report);

                // The first row is skipped by the checks below.
                List<string> Table = Rows((TPage)Report.PageColl[0]);
                // The heading, the years' ends over their columns, a row a key ratio (no decimals; a zero value leaves its cell empty).
                Assert.Equal(new[] { "Nyckeltal", "Nyckeltal|2024-12-31|2023-12-31||", "Soliditet|42|38", "Kassalikviditet|112" }, Table.Skip(1).Take(4).ToArray());
                // The annotation closes the first page and is taken as its last two rows, whatever
                // the row count above.
                Assert.Equal(new[] { "Kommentar", "Soliditeten har stigit." }, Table.Skip(Table.Count - 2).ToArray());
                // The charts (the page breaks setting is on: on the next page), two to a row, the older year first.
                List<string> Charts = Rows((TPage)Report.PageColl[1]);
                Assert.Equal(new[] { "Diagram", "[picture]|[picture]" }, Charts.ToArray());
                Assert.Equal(2, Graph.Files.Count);
                // Two preview pages: the table page and the charts page, nothing more.
                Assert.Equal(2, Manager.PreviewPages.Count);
            }
            finally
            {
                // Deleted in finally so a failing assert does not leave the file behind for the
                // other tests in the collection.
                File.Delete(Texts);
            }
        }
    }
}
