/*
 * Prints several form printouts of one document into a single report and checks the text on its
 * pages. The test registers the report manager and ReportsSve as singletons and builds a bare
 * storage unit. For each form it writes the text file the printout reads its captions from into
 * the program folder, adds a form item to the tree and fills its memos. TDocumentPrintout's Body
 * resolves IReports and prints each item in turn, and the test gathers the text of every body row
 * of every page. The written text files are tracked in a static list and deleted in finally.
 */
using System.Collections.Generic;
using System.IO;
using AlreVia;
using AuditPrint;
using AuditPrint_FormToReport;
using AuditStorageUnit;
using CyveviaSystemTypes;
using DelphiUnityUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportGeneratorManagerUnit;
using WeltaTix.Classes;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The form printouts as the print dialog reaches them: the registered IReports (ReportsSve, as App.SetupUnityContainer
    /// registers it) makes each form's printout from its model's class and prints it into a report without page breaks
    /// (as the print tree's form nodes do); what was written into the forms stands on the pages.
    /// </summary>
    public class FormPrintoutsThroughReportsTests
    {
        // A printout of the document that prints the forms of the items, one after the other, through the registered IReports.
        class TDocumentPrintout : TAuditMvPrintout
        {
            /// <summary>
            /// Printed in the order the test adds them.
            /// </summary>
            readonly List<TMvFormItemMd> FItems;

            public TDocumentPrintout(TAuditStorageUnit Unit, List<TMvFormItemMd> Items) : base("Document", Unit, null, "")
            {
                FItems = Items;
            }

            public override void Body()
            {
                IReports Reports = (IReports)TDelphiUnity.GetInstance().Resolve(typeof(IReports));
                foreach (TMvFormItemMd Item in FItems)
                    Reports.PrintNoPageBreakReportPart(Item, this);
            }
        }

        /// <summary>
        /// Static so the static helper can record paths; emptied after the files are deleted.
        /// </summary>
        static readonly List<string> FTextFiles = new List<string>();

        static void TextFile(string Name, int Count, params string[] Lines)
        {
            string[] All = new string[Count];
            for (int I = 0; I < Count; I++)
                All[I] = I < Lines.Length && Lines[I] != null ? Lines[I] : Name + " line " + I;
            string Path = System.IO.Path.Combine(TMEPGlobal.ProgramPath, Name);
            File.WriteAllLines(Path, All);
            FTextFiles.Add(Path);
        }

        /// <summary>
        /// Adds a form item with address "{FormId}" to the tree, records it for printing, and
        /// returns its form data, which is where Memo writes.
        /// </summary>
        static TMd Form(TAuditStorageUnit Unit, List<TMvFormItemMd> Items, string ModelClass, string FormId, string Caption)
        {
            TMvFormItemMd Item = new TMvFormItemMd(ModelClass, FormId, Caption, 0, "{" + FormId + "}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways);
            Unit.GetTreeModel(true).AddModel(Item, false);
            Items.Add(Item);
            return Item.FormDataNeeded();
        }

        /// <summary>
        /// Updates the string model if the form's class already made one with that id, else adds
        /// it, so the helper works either way.
        /// </summary>
        static void Memo(TMd Form, string Id, string Value)
        {
            TStrMd Model = Form.FindModel(Id, false) as TStrMd;
            if (Model == null)
                Form.AddModel(new TStrMd(Id, Value), false);
            else
                Model.Value = Value;
        }

        [Fact]
        public void EachFormsPrintoutPrintsWhatItsFormHolds()
        {
            // as App.SetupUnityContainer
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReports), new ReportsSve());
            // The same accounts-manager mock registration the other tests make.
            AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);

            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            List<TMvFormItemMd> Items = new List<TMvFormItemMd>();
            try
            {
                TextFile("BusinessDescription.txt", 3);
                TMd Business = Form(Unit, Items, "TBusinessDescriptionModel", "business", "Business");
                Memo(Business, "descriptiontext-memo", "Sells bicycles");
                // Left empty on purpose: the assertions at the end check that an empty memo prints
                // no caption.
                Memo(Business, "businessgoal-memo", "");
                Memo(Business, "managementgoal-memo", "");

                TextFile("EvalEmphasisAndMethodPlanning.txt", 1);
                Memo(Form(Unit, Items, "TMvEvalEmphasisAndMethodPlanningModel", "EvalEmphasis", "Emphasis"), "evaluation-emphasis-text", "Stock counts first");

                TextFile("ClosingAuditAdministrationCACheckList.txt", 2);
                Memo(Form(Unit, Items, "TMvAdministrationCACheckListModel", "administration", "Administration"), "descriptiontext-memo", "Minutes are kept");

                TextFile("AI_SummaryJudgement.txt", 6);
                TMd Judgement = Form(Unit, Items, "TAI_SummaryJudgement", "ai-summary", "Independence");
                Memo(Judgement, "descriptiontext-memo", "No threats found");
                Memo(Judgement, "notetext-memo", "");

                TextFile("RoutineDescription.txt", 28);
                TMd Routine = Form(Unit, Items, "TMvRoutineDescription_Model", "purchase", "Purchase routine");
                Memo(Routine, "descriptiontext-memo", "Orders are approved by two");
                Memo(Routine, "ctrls-with-special-risk-memo", "");
                Memo(Routine, "walk-through-text", "Walked through order 17");
                Memo(Routine, "conclusion-of-tests", "");
                Memo(Routine, "observations", "");

                TextFile("WorkPapers.txt", 38);
                TMd WorkPaper = Form(Unit, Items, "TMvWorkPaperModel", "3010", "Sales");
                Memo(WorkPaper, "conclusiontext-memo", "Sales are complete");
                Memo(WorkPaper, "summarytext-memo", "");

                TextFile("AptaTest.txt", 3, null, null, "The test questions");
                // The Apta form prints this query's caption, checked as "Entries on holidays".
                Unit.AptaQueryManager.TestQuestions.Add(new AptaTestTypesUnit.TAptaTestQuery { Id = "q1", Caption = "Entries on holidays", Description = "Entries booked on a public holiday" });
                Memo(Form(Unit, Items, "TMvAptaTestModel", "apta-test", "Apta test"), "conclusion-memo", "Nothing unusual");

                TDocumentPrintout Report = new TDocumentPrintout(Unit, Items);
                // Printing fills Report.PageColl, which the loop below walks.
                TReportGeneratorManager.GetInstance(null).Print(Report);
                List<string> Printed = new List<string>();
                foreach (TPage Page in Report.PageColl)
                    foreach (TRowObj Row in Page.Body)
                        foreach (TPrnTextObj T in Row.ColumnColl)
                            Printed.Add(T.Text);

                foreach (string Value in new[] { "Sells bicycles", "Stock counts first", "Minutes are kept", "No threats found", "Orders are approved by two", "Walked through order 17", "Sales are complete", "Entries on holidays", "Nothing unusual" })
                    Assert.Contains(Value, Printed);
                // the captions of the parts that are printed, from the printouts' text files
                Assert.Contains("RoutineDescription.txt line 11", Printed);
                Assert.Contains("WorkPapers.txt line 26", Printed);
                Assert.Contains("The test questions", Printed);
                // memos left empty print no caption
                Assert.DoesNotContain("RoutineDescription.txt line 13", Printed);
                Assert.DoesNotContain("WorkPapers.txt line 27", Printed);
            }
            finally
            {
                // Runs even when an assertion fails; File.Delete does not throw for a file that is
                // already gone.
                foreach (string Path in FTextFiles)
                    File.Delete(Path);
                FTextFiles.Clear();
            }
        }
    }
}
