/*
 * Tests the print report generator, which prints the texts and risks that the storage unit's forms
 * give it for the chosen settings. TMemoForm has a conclusion text, three flags that choose the
 * reports the text belongs to, and one special risk. Print prints a report and flattens every
 * page's rows into their non-empty texts joined by |. The test writes a ReportGeneratorRisk.txt in
 * the program path for the run and deletes it afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlreVia;
using AuditFormMdUnit;
using AuditReportGeneratorUnit;
using AuditStorageUnit;
using CyveviaSystemTypes;
using DelphiUnityUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintReportGeneratorUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other, so two tests never
    /// write or delete the shared file in the program path at the same time.
    /// </summary>
    [Collection("PrintTexts")]
    public class ReportGeneratorPrintoutTests
    {
        // A form with a memo and its three report flags and a special risk, giving them to the report generator as the planning memo form does.
        class TMemoForm : TAuditFormMd
        {
            public TMemoForm() : base("memo form")
            {
                AddModel(new TStrMd("conclusion", ""), false);
                AddModel(new TBoolMd("add-to-pm", false, true), false);
                AddModel(new TBoolMd("add-to-letter-description", false, true), false);
                AddModel(new TBoolMd("add-to-modified", false, true), false);
            }

            public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings)
            {
                TReportGeneratorData Data = new TReportGeneratorData();
                // The flags are tried in the order pm, letter, modified, and the next one is tried
                // only when AddComment returned false. The last argument says whether the settings
                // ask for that report.
                if (!Data.AddComment("Slutsats", this, "conclusion", "add-to-pm", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0))
                    if (!Data.AddComment("Slutsats", this, "conclusion", "add-to-letter-description", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                        Data.AddComment("Slutsats", this, "conclusion", "add-to-modified", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
                // The risk is given only when a sum-of-risks report is asked for.
                if (Settings.SumOfRisksReport)
                    Data.Risks.Add(new TReportGeneratorRisk { Kind = TReportGeneratorRiskKind.rgrkSpecial, Text = "Varulagret", Posts = "1460", AccountClaimRefs = "V=1,F=3" });
                return Data;
            }
        }

        static List<string> Print(TAuditStorageUnit Unit, TReportGeneratorSettings Settings)
        {
            // Printing goes through the manager singleton, which the test registers before calling
            // this.
            TPrintReportGenerator Report = new TPrintReportGenerator("Rapport", Unit, Settings);
            TReportGeneratorManager.GetInstance(null).Print(Report);
            List<string> Rows = new List<string>();
            foreach (TPage Page in Report.PageColl)
                foreach (TRowObj Row in Page.Body)
                    Rows.Add(string.Join("|", Row.ColumnColl.Cast<TPrnTextObj>().Select(T => T.Text).Where(T => T != "")));
            return Rows;
        }

        [Fact]
        public void ReportGeneratorPrintsTheTextsForTheReportsAskedForAndTheRisks()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Current = Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            // Tree item for the form; its caption Planeringsmemo heads the form's part of the
            // printout.
            Unit.GetTreeModel(true).AddModel(new TMvFormItemMd("TMemoForm", "memo form", "Planeringsmemo", 1, "{M1}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            TMemoForm Form = new TMemoForm();
            // The form goes under years/current, and its conclusion then gets a text with only the
            // letter-to-board flag set.
            Current.AddModel(Form, false);
            ((TStrMd)Form.FindModel("conclusion")).Value = "Risken är låg.";
            ((TBoolMd)Form.FindModel("add-to-letter-description")).Value = true;
            // The file is written before printing and removed in finally, so no later test sees
            // it.
            string Texts = Path.Combine(TMEPGlobal.ProgramPath, "ReportGeneratorRisk.txt");
            File.WriteAllLines(Texts, Enumerable.Range(0, 7).Select(I => "R" + I).ToArray());
            try
            {
                // the letter to the board asked for: the form's text under its caption, then its risk with its accounts and claims
                List<string> Rows = Print(Unit, new TReportGeneratorSettings { Statuses = TReportGeneratorStatuses.rgsLetterToBoard, SumOfRisksReport = true });
                // The title, the form caption, the comment's heading and its text open the
                // printout.
                Assert.Equal(new[] { "Rapport", "Planeringsmemo", "Slutsats", "Risken är låg." }, Rows.Take(4).ToArray());
                // The risk row joins the form caption with the risk text, its posts, and its
                // account claim refs, printed as 1,3 from V=1,F=3.
                Assert.Contains("Planeringsmemo: Varulagret|1460|1,3", Rows);

                // only the memo to the project manager: the text flagged for the letter is not in it, nor are the risks
                Rows = Print(Unit, new TReportGeneratorSettings { Statuses = TReportGeneratorStatuses.rgsToPM, SumOfRisksReport = false });
                // Only the pm report is asked for, so the letter-flagged text is left out, and
                // SumOfRisksReport is false, so only the title remains.
                Assert.Equal(new[] { "Rapport" }, Rows.Where(R => R != "").ToArray());
            }
            finally
            {
                File.Delete(Texts);
            }
        }
    }
}
