/*
 * Prints audit form printouts from small in-memory documents and checks which texts reach the
 * pages. Each test registers the report manager and builds a storage unit whose forms come from
 * Item and NewUnit. It then fills the form models and writes the caption file the printout reads
 * into the program folder through TTextFile. Finally it prints and flattens the result with Texts.
 * The assertions check that sections whose data is empty or blank are left out, while the
 * remaining captions and values appear.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlreVia;
using AuditPrint;
using AuditStorageUnit;
using CyveviaSystemTypes;
using DelphiUnityUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// Under xUnit, test classes in the same collection run one at a time. This matters because the
    /// report manager is a shared singleton and the caption files are written under fixed names in
    /// one program folder.
    /// </summary>
    [Collection("PrintTexts")]
    public class FormPrintoutsTests
    {
        static TReportGeneratorManager GetManager()
        {
            // Each call registers a new singleton object for the interface before GetInstance is
            // asked for the manager.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            // the document's accounts database needs the worker-thread feature, which the start registers
            AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            return TReportGeneratorManager.GetInstance(null);
        }

        // A file with its current year and the forms of the items given, opened (made by their form classes).
        static TAuditStorageUnit NewUnit(params TMvFormItemMd[] Items)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            foreach (TMvFormItemMd Item in Items)
            {
                // FormDataNeeded runs after the item is in the tree, so the tests can then fetch
                // the form model with GetAuditFormMd and add fields to it.
                Unit.GetTreeModel(true).AddModel(Item, false);
                Item.FormDataNeeded();
            }
            return Unit;
        }

        static TMvFormItemMd Item(string ModelClass, string FormId, string Caption)
        {
            // The address is the form id in braces, so "head" becomes "{head}". The item is made
            // as a form-with-address item with visibility vsAlways.
            return new TMvFormItemMd(ModelClass, FormId, Caption, 0, "{" + FormId + "}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways);
        }

        /// <summary>
        /// Texts walks the pages, each page's body rows and each row's column text objects in
        /// order. An equality check against its result therefore also checks the print order.
        /// </summary>
        static List<string> Texts(TCyveviaReport Report)
        {
            List<string> Result = new List<string>();
            foreach (TPage Page in Report.PageColl)
                foreach (TRowObj Row in Page.Body)
                    foreach (TPrnTextObj T in Row.ColumnColl)
                        Result.Add(T.Text);
            return Result;
        }

        /// <summary>
        /// Writes a caption file under the program path for the life of a using block and deletes
        /// it again on Dispose. The printouts here take their captions from such files, one caption
        /// per line.
        /// </summary>
        sealed class TTextFile : System.IDisposable
        {
            readonly string FPath;
            public TTextFile(string Name, params string[] Lines)
            {
                FPath = Path.Combine(TMEPGlobal.ProgramPath, Name);
                File.WriteAllLines(FPath, Lines);
            }
            public void Dispose() { File.Delete(FPath); }
        }

        /// <summary>
        /// Set casts the found child to TStrMd, so the id must name a string model that the form
        /// already holds.
        /// </summary>
        static void Set(TMd Form, string Id, string Value)
        {
            ((TStrMd)Form.FindModel(Id, false)).Value = Value;
        }

        [Fact]
        public void TheRoutineDescriptionHeadPrintsTheRoutinesConclusionsAndLeavesOutWhatIsEmpty()
        {
            TReportGeneratorManager Manager = GetManager();
            TMvFormItemMd Head = Item("TMvRoutineDescriptionHeadModel", "head", "Routines");
            TMvFormItemMd Sales = Item("TMvRoutineDescription_Model", "routine-sales", "Sales routine");
            TMvFormItemMd Wages = Item("TMvRoutineDescription_Model", "routine-wages", "Wages routine");
            TAuditStorageUnit Unit = NewUnit(Head, Sales, Wages);
            TMd Routine = Sales.GetAuditFormMd();
            Routine.AddModel(new TStrMd("conclusion-of-tests", "Tests passed"), false);
            Routine.AddModel(new TStrMd("observations", "One late invoice"), false);
            // The wages routine holds neither: it is left out of the conclusions.
            Wages.GetAuditFormMd().AddModel(new TStrMd("conclusion-of-tests", " "), false);
            // The head form's own memo is printed alongside the routines' conclusions.
            Set(Head.GetAuditFormMd(), "conclusion-memo", "All routines work");
            // The four caption lines name the head printout's sections; the assertions check which
            // of them reach the pages.
            using (new TTextFile("RoutineDescriptionHead.txt", "Checklist", "Description", "Conclusions of the routines", "Final conclusion"))
            {
                TPrintRoutineDescriptionUnit_Head Report = new TPrintRoutineDescriptionUnit_Head(Unit, Head);
                Manager.Print(Report.Printout);
                List<string> Printed = Texts(Report.Printout);
                Assert.Contains("Conclusions of the routines", Printed);
                Assert.Contains("Sales routine", Printed);
                Assert.Contains("Tests passed", Printed);
                Assert.Contains("One late invoice", Printed);
                Assert.DoesNotContain("Wages routine", Printed);
                Assert.Contains("All routines work", Printed);
                // No checklist answered and no description written: neither section is printed.
                Assert.DoesNotContain("Checklist", Printed);
                Assert.DoesNotContain("Description", Printed);
            }
        }

        // The head printout of the form of the item (the printout class made as TReports makes it: through its class reference).
        class TPrintRoutineDescriptionUnit_Head
        {
            public readonly TAuditMvPrintout Printout;
            public TPrintRoutineDescriptionUnit_Head(TAuditStorageUnit Unit, TMvFormItemMd Head)
            {
                // The printout is made through the head printout's class-reference object. It is
                // then cast to TAuditMvPrintout so the manager can print it and Texts can read its
                // pages.
                Printout = (TAuditMvPrintout)new PrintRoutineDescriptionUnit.TPrintRoutineDescriptionHead.TPrintRoutineDescriptionHeadClass().__n44d8890f883820620ec58307("Routines", Unit, Head, Head.GetMvAddress());
            }
        }

        [Fact]
        public void ThePlanningMemoAndReevaluationPrintoutsLeaveOutTheMemosThatAreEmpty()
        {
            TReportGeneratorManager Manager = GetManager();
            TMvFormItemMd Reevaluation = Item("TMvPlanningModel", "reevaluation", "Reevaluation");
            TAuditStorageUnit Unit = NewUnit(Reevaluation);
            TMd Form = Reevaluation.GetAuditFormMd();
            Form.AddModel(new TStrMd("reconsideration-of-overall-risk", "Risk is lower"), false);
            // This memo is empty, so its caption, the file's third line "Estimates", must not be
            // printed; the expected list below has no entry for it.
            Form.AddModel(new TStrMd("reconsideration-of-acc-est", ""), false);
            Form.AddModel(new TStrMd("reconsideration-of-groups", "Groups unchanged"), false);
            using (new TTextFile("ReevaluationPlanning.txt", "Overall risk", "Groups", "Estimates"))
            {
                PrintPlanningUnit.TPrintReevaluationPlanning Report = new PrintPlanningUnit.TPrintReevaluationPlanning("Reevaluation", Unit, Reevaluation, Reevaluation.GetMvAddress());
                Manager.Print(Report);
                List<string> Printed = Texts(Report);
                // The expected list is exact: the title first, then each non-empty memo's caption
                // followed by its text, and nothing else.
                Assert.Equal(new[] { "Reevaluation", "Overall risk", "Risk is lower", "Groups", "Groups unchanged" }, Printed.ToArray());
            }
        }

        [Fact]
        public void TheInformationSystemPrintoutListsTheApplicationsAlsoWithoutAnAuditorMemo()
        {
            TReportGeneratorManager Manager = GetManager();
            TMvFormItemMd InfoSystem = Item("TInformationSystemCompanyDescriptionModel", "information-system", "Information system");
            TAuditStorageUnit Unit = NewUnit(InfoSystem);
            TMd Form = InfoSystem.GetAuditFormMd();
            TGridMd CheckList = (TGridMd)Form.AddModel(new TGridMd("checklist"), false);
            CheckList.AddModel(new TColMd("caption", new TStrMd("", "")), false);
            CheckList.AddModel(new TColMd("answer", new TStrMd("", "")), false);
            // The application grid gets one column and one row. The test checks that this row is
            // printed even though the auditor memo and every other memo are empty.
            TGridMd Applications = (TGridMd)Form.AddModel(new TGridMd("applications"), false);
            Applications.AddModel(new TColMd("application", new TStrMd("", "")), false);
            ((TStrMd)Applications.GetCell(0, Applications.AddRow())).Value = "Bookkeeping program";
            // Every memo is empty, the auditor's too.
            foreach (string Memo in new[] { "auditor-memo", "systemmanager-memo", "hardware-memo", "operatingsystem-memo", "changesandupdates-memo", "admission-memo", "backup-memo", "summary-memo" })
                Form.AddModel(new TStrMd(Memo, ""), false);
            // Eleven captions named by their index, "Caption 0" to "Caption 10", let the
            // assertions tell which caption slots the printout used.
            using (new TTextFile("CompanyDescriptionInformationSystem.txt", Enumerable.Range(0, 11).Select(I => "Caption " + I).ToArray()))
            {
                PrintCompanyDescriptionUnit.TPrintInformationSystemCompanyDescription Report = new PrintCompanyDescriptionUnit.TPrintInformationSystemCompanyDescription("Information system", Unit, InfoSystem, InfoSystem.GetMvAddress());
                Manager.Print(Report);
                List<string> Printed = Texts(Report);
                Assert.DoesNotContain("Caption 1", Printed);
                Assert.Contains("Caption 3", Printed);
                Assert.Contains("Bookkeeping program", Printed);
            }
        }

        [Fact]
        public void TheMaterialityAndRiskPrintoutLeavesOutThePostsWithoutBalanceWhenTheFormHidesThem()
        {
            TReportGeneratorManager Manager = GetManager();
            TMvFormItemMd Materiality = Item("TMvEvalOfMaterialityAndRiskPlanningModel", "EvalOfMaterialityAndRisk", "Materiality and risk");
            TAuditStorageUnit Unit = NewUnit(Materiality);
            // The hide flag is kept as a model of the form, so the test can later switch it off
            // through a TBoolMd cast and print again.
            TMd Hide = Materiality.GetAuditFormMd().AddModel(new TBoolMd("hide-posts-without-balance", true, true), false);
            // the year's audit programme: one post, highly material, with no accounts (no balance)
            TMd Programme = Unit.ModelManager.Model.FindModel("years", false).GetModel(0).AddModel(new TMd("audit-template"), false).AddModel(new TMd("audit-programme-list"), false);
            MvAuditStepModelsUnit.TPostMd Post = new MvAuditStepModelsUnit.TPostMd("3010");
            Post.Materiality = MvAuditStepModelsUnit.TMateriality.mtHigh;
            Programme.AddModel(Post, false);
            Post.AddModel(new TStrMd("visual-post", "3010"), false);
            Post.AddModel(new TStrMd("name", "Sales"), false);
            // Twenty-seven captions named by index, "Caption 0" to "Caption 26", so the assertions
            // can pick out a single slot.
            using (new TTextFile("EvalOfMaterialityAndRiskPlanning.txt", Enumerable.Range(0, 27).Select(I => "Caption " + I).ToArray()))
            {
                PrintPlanningUnit.TPrintEvalOfMaterialityAndRiskPlanning Report = new PrintPlanningUnit.TPrintEvalOfMaterialityAndRiskPlanning("Materiality", Unit, Materiality, Materiality.GetMvAddress());
                Manager.Print(Report);
                List<string> Printed = Texts(Report);
                Assert.Contains("Caption 16", Printed);
                // The post has no accounts and so no balance, and the form's flag is on. Its row
                // "3010 Sales", the visual post and the name joined by a space, is therefore not
                // printed.
                Assert.DoesNotContain("3010 Sales", Printed);

                ((TBoolMd)Hide).Value = false;
                // After the flag is cleared, a new printout is built and printed, and now the
                // post's row and its materiality text appear.
                Report = new PrintPlanningUnit.TPrintEvalOfMaterialityAndRiskPlanning("Materiality", Unit, Materiality, Materiality.GetMvAddress());
                Manager.Print(Report);
                Printed = Texts(Report);
                Assert.Contains("3010 Sales", Printed);
                Assert.Contains("Hög", Printed);
            }
        }
    }
}
