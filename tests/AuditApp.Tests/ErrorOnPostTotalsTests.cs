/*
 * Tests for the error-on-post totals of an audit file and for the printed error notation summary
 * built on them. NewUnit assembles a model tree of two years whose posts' error grids each hold
 * one error, plus a materiality form in the current year. TTotalErrorOnPosts reads that tree, and
 * the tests check each total against hand-worked sums. The class is in the "PrintTexts"
 * collection, so xUnit runs it in sequence with the other tests of that collection rather than in
 * parallel.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlreVia;
using AuditStorageUnit;
using CyveviaSystemTypes;
using DelphiUnityUnit;
using MvErrorOnPostUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintErrorNotationSummaryUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    [Collection("PrintTexts")]
    public class ErrorOnPostTotalsTests
    {
        // An error found on a post: text, value difference, sample size, population, deviation, its corrected part,
        // classification error, its corrected part.
        static void AddError(TGridMd Errors, string Text, bool ValueDiff, int SizeOfSel, int Population, int Deviation, int CorrDeviation, int Class, int CorrClass)
        {
            // Column 0 holds the text and column 1 the value-difference flag; the six numbers fill
            // columns 2 to 7 in the order listed.
            int Row = Errors.AddRow();
            ((TStrMd)Errors.GetCell(0, Row)).Value = Text;
            ((TBoolMd)Errors.GetCell(1, Row)).Value = ValueDiff;
            int[] Values = { SizeOfSel, Population, Deviation, CorrDeviation, Class, CorrClass };
            for (int I = 0; I < Values.Length; I++)
                ((TIntMd)Errors.GetCell(2 + I, Row)).Value = Values[I];
        }

        // The post Post in the audit programme of the year, shown as VisualPost and Name, with its (empty) error register.
        static TGridMd AddPost(TMd Year, string Post, string VisualPost, string Name)
        {
            // The programme and its post list are found or created, so posts added to the same
            // year share them.
            TMd Programme = Year.FindModel("audit-template", false) ?? Year.AddModel(new TMd("audit-template"), false);
            TMd Posts = Programme.FindModel("audit-programme-list", false) ?? Programme.AddModel(new TMd("audit-programme-list"), false);
            TMd PostMd = Posts.AddModel(new TMd(Post), false);
            PostMd.AddModel(new TStrMd(CompDataUnit.TAccountConnections.cVisualPost, VisualPost), false);
            PostMd.AddModel(new TStrMd(CompDataUnit.TAccountConnections.cName, Name), false);
            // The post's error register is a grid made by NewErrorGrid, and AddError fills its
            // rows.
            return (TGridMd)PostMd.AddModel(TTotalErrorOnPosts.NewErrorGrid(TTotalErrorOnPosts.cErrorOnPost), false);
        }

        // A file of two years whose posts hold errors, with the materiality form giving the accepted errors.
        static TAuditStorageUnit NewUnit()
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            TMd Current = Years.AddModel(new TMd("current"), false);
            TMd Previous = Years.AddModel(new TMd("previous"), false);
            // Addresses count from 1, so years[1] is the current year, which was added first.
            Assert.Same(Current, Unit.ModelManager.GetModelWithAddress("/root/years[1]"));
            // Current year p1: a confirmed deviation of 100, 40 of it corrected, found in a sample
            // of 10 from a population of 50, with a classification error of 20.
            AddError(AddPost(Current, "p1", "B2", "Inventories"), "Stock count", false, 10, 50, 100, 40, 20, 0);
            // Current year p2 is a value difference: a deviation of 30 with none corrected, a
            // classification error of 10 with 5 corrected, and no sample.
            AddError(AddPost(Current, "p2", "B5", "Receivables"), "Bad debt", true, 0, 0, 30, 0, 10, 5);
            // Previous year p1: a deviation of 70, of which 20 is corrected.
            AddError(AddPost(Previous, "p1", "B2", "Inventories"), "Old stock", false, 0, 0, 70, 20, 0, 0);
            TMd Materiality = Current.AddModel(new TMd("company-description"), false).AddModel(new TMd(TTotalErrorOnPosts.cMaterialityNumber), false);
            // Accepted errors are 1000 for deviations and 500 for classification errors.
            Materiality.AddModel(new TFloatMd("total-result-error-in-qualified-opinion", 1000), false);
            Materiality.AddModel(new TIntMd("classification-error", 500), false);
            return Unit;
        }

        [Fact]
        public void TheTotalsSumThePostsErrorsOfBothYearsAndLeaveTheMarginToTheAcceptedErrors()
        {
            TTotalErrorOnPosts Totals = new TTotalErrorOnPosts(NewUnit(), null);
            // Only the current year's two posts appear as rows here; row 1 is p2.
            Assert.Equal(2, Totals.AllErrorsGrid.RowCount());
            Assert.Equal("p2", ((TStrMd)((TColMd)Totals.AllErrorsGrid.FindModel("post", false)).get_Value(1)).Value);
            Assert.Equal(100, Totals.SumConfirmedDevError.Value);
            Assert.Equal(40, Totals.SumCorrectedDevError.Value);
            Assert.Equal(30, Totals.SumValueDifferencesDevError.Value);
            Assert.Equal(5, Totals.SumCorrectedValueDifferencesClassError.Value);
            // What is left: confirmed and value differences, less what was corrected.
            Assert.Equal(90, Totals.SumRemainingDevError.Value);
            Assert.Equal(25, Totals.SumRemainingClassError.Value);
            // The deviation left in the sample (60 of 10) stands as often in the rest of its population (40).
            Assert.Equal(240, Totals.SumEstimatedDevError.Value);
            // 90 + 240 = 330.
            Assert.Equal(330, Totals.SumDevErrorBeforeConsideringLastYear.Value);
            // Last year's errors left uncorrected turn round this year.
            Assert.Equal(50, Totals.SumRemainingDevError_PrevYears.Value);
            Assert.Equal(50, Totals.SumDevErrorsFromPrevYear.Value);
            Assert.Equal(380, Totals.SumDevError.Value);
            Assert.Equal(25, Totals.SumClassError.Value);
            // The margins are the accepted errors less the totals: 1000 - 380 = 620 and 500 - 25 =
            // 475.
            Assert.Equal(620, Totals.MarginDevError.Value);
            Assert.Equal(475, Totals.MarginClassError.Value);
        }

        [Fact]
        public void TheErrorNotationSummaryPrintsEachPostsErrorsAndTheTotals()
        {
            // Registers the report generator manager singleton that GetInstance then returns.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TAuditStorageUnit Unit = NewUnit();
            TMd Form = Unit.ModelManager.GetModelWithAddress("/root/years[1]").AddModel(new TMd("error-notation-summary"), false);
            Form.AddModel(new TStrMd("note", "Noted"), false);
            string[] Lines = Enumerable.Range(0, 25).Select(I => "Line" + I).ToArray();
            // A 25-line ErrorNotationSummary.txt is written in the program path before printing
            // and deleted in finally.
            string Path = System.IO.Path.Combine(TMEPGlobal.ProgramPath, "ErrorNotationSummary.txt");
            File.WriteAllLines(Path, Lines);
            try
            {
                TMvFormItemMd Item = new TMvFormItemMd("TMvErrorNotationSummaryModel", "error-notation-summary", "Error summary", 0, "{E1}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways);
                TPrintErrorNotationSummary Report = new TPrintErrorNotationSummary("Error summary", Unit, Item, "/root/years[1]/error-notation-summary");
                Manager.Print(Report);
                List<string> Texts = new List<string>();
                // Gathers the text of every cell of every body row on every page.
                foreach (TPage Page in Report.PageColl)
                    foreach (TRowObj Row in Page.Body)
                        foreach (TPrnTextObj T in Row.ColumnColl)
                            Texts.Add(T.Text);
                // Each post is headed by its visual post and its name, joined by a space.
                Assert.Contains("B2 Inventories", Texts);
                Assert.Contains("Stock count", Texts);
                Assert.Contains("380", Texts);
                Assert.Contains("620", Texts);
                Assert.Contains("Noted", Texts);
                // A post's subtotal is its deviations less what was corrected of them.
                Assert.Contains("60", Texts);
            }
            finally
            {
                File.Delete(Path);
            }
        }
    }
}
