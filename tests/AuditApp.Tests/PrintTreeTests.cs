/*
 * Tests building the print tree of an audit document and printing from it through the print
 * dialog. NewUnit builds a navigation tree, and both tests turn it into a print tree with
 * BuildPrtTree. The first test checks which nodes survive RemoveEmptyHeadlines and that selections
 * saved to a file reload into a fresh tree. The second registers a recording IReports. It then
 * checks that PrintOrPreview sends each selected form to it separately when page breaks are on,
 * and puts them all into one no-page-break report when they are off.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlreVia;
using AuditPrint;
using AuditPrint_FormToReport;
using AuditStorageUnit;
using CyveviaSystemTypes;
using DelphiUnityUnit;
using MvFundamentalDataUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintDlgUnit;
using PrintFundamentalDataUnit;
using PrintTreeUnit;
using RePrintTreeClassUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// Shares the PrintTexts collection because the dialog test writes FundamentalData.txt into the
    /// program folder.
    /// </summary>
    [Collection("PrintTexts")]
    public class PrintTreeTests
    {
        // The form printouts as the program's IReports (062's ReportsSve) reaches them, for the one form printout built here.
        class TFundamentalDataReports : IReports
        {
            /// <summary>
            /// One "caption:behaviour:count" entry per form printed separately, showing which forms
            /// went out and with how many copies.
            /// </summary>
            public readonly List<string> Printed = new List<string>();
            /// <summary>
            /// The last report handed to PrintNoPageBreakReportPart, kept so its pages can be read
            /// after PrintOrPreview returns.
            /// </summary>
            public TAuditMvPrintout Compact;

            public void Print(TMvFormItemMd MvFormItemMd, TReportBehaviour ReportBehaviour, int NoOfPrintOuts)
            {
                Printed.Add(MvFormItemMd.Caption + ":" + ReportBehaviour + ":" + NoOfPrintOuts);
            }

            /// <summary>
            /// Does nothing; only form printouts are recorded.
            /// </summary>
            public void Print(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel, TReportBehaviour ReportBehaviour, int NoOfPrintOuts)
            {
            }

            public void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                Compact = Report;
                // Only a fundamental data form adds its content to the shared report; for any
                // other form only the report is kept.
                if (MvFormItemMd.GetAuditFormMd() is TMvFundamentalDataModel)
                    new TPrintFundamentalData(MvFormItemMd.Caption, Report.AppStorageUnit, MvFormItemMd, MvFormItemMd.GetMvAddress()).PrintNoPageBreakReportPart(MvFormItemMd, Report);
            }
        }

        // A document whose navigation tree has a stage with the fundamental data form and a form not opened yet,
        // a command item, and a folder with nothing in it.
        static TAuditStorageUnit NewUnit(out TMvFormItemMd Fundamental)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            TItemMd Tree = Unit.GetTreeModel(true);
            Tree.Caption = "Revision";
            TItemMd Stage = (TItemMd)Tree.AddModel(new TItemMd("{S1}", "Planering", TItemType.itemStandard, TVisible.vsAlways), false);
            Fundamental = (TMvFormItemMd)Stage.AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "fundamental data", "Grunddata", 3, "{F0D}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            // Its node still appears under Planering and takes a selection; the dialog test sets
            // its NumberOfPrintOuts to 0.
            Stage.AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "other data", "Övrigt", 4, "{F0E}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            Tree.AddModel(new TCommandItemMd("{C1}", "Importkontroll", "ShowImportControlView"), false);
            TItemMd Empty = (TItemMd)Tree.AddModel(new TItemMd("{S2}", "Avslut", TItemType.itemStandard, TVisible.vsAlways), false);
            // Avslut holds only Tom, which has no printout, so RemoveEmptyHeadlines drops both
            // levels and Planering is left as the only top node.
            Empty.AddModel(new TItemMd("{S3}", "Tom", TItemType.itemStandard, TVisible.vsAlways), false);
            // Executing the form creates its audit form model; the dialog test writes
            // firmname-edit into it.
            Fundamental.Execute();
            return Unit;
        }

        /// <summary>
        /// Lists a node's children as captions joined by ','. A headline child gets its own
        /// children in brackets, recursing, so the shape of the whole tree fits one string such as
        /// "Planering[Grunddata,Övrigt]".
        /// </summary>
        static string Describe(TPrintNode Node)
        {
            List<string> Parts = new List<string>();
            foreach (TPrintNode Child in Node)
                Parts.Add(Child.Caption + (Child.IsHeadline ? "[" + Describe(Child) + "]" : ""));
            return string.Join(",", Parts);
        }

        [Fact]
        public void PrintTreeOfADocumentListsItsFormsUnderTheirHeadlinesAndKeepsSelections()
        {
            TAuditStorageUnit Unit = NewUnit(out TMvFormItemMd Fundamental);
            TPrintTreeRoot Tree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit);

            // a command item prints only through the registered factory; the headlines with no printout under them go
            Tree.RemoveEmptyHeadlines();
            Assert.Equal("Planering[Grunddata,Övrigt]", Describe(Tree));
            // The first form under the first headline is an audit form node that points at the
            // executed form item, with the captions from the top headline down as its outline
            // path.
            TAuditFormPrintNode Node = (TAuditFormPrintNode)((TPrintNode)Tree.get_Items(0)).get_Items(0);
            Assert.Same(Fundamental, Node.MvFormItemMd);
            Assert.Equal(new[] { "Planering", "Grunddata" }, Node.OutlinePath);
            // A freshly built tree has no printout selected.
            Assert.False(Tree.AnyPrintoutSelected());

            // the selections saved in a file come back into a new tree of the same document
            Node.NumberOfPrintOuts = 2;
            string File = Path.GetTempFileName();
            try
            {
                // Saved while Grunddata has 2 copies. The UnSelectAll that follows changes only
                // the old tree, not the file.
                Tree.SaveSelectionAndSettings(File);
                Tree.UnSelectAll();
                // A fresh tree of the same unit; the saved settings are matched onto its nodes, so
                // Grunddata comes back at 2 and Övrigt stays at 0.
                TPrintTreeRoot Again = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit);
                Again.LoadSelectionAndSettings(File);
                TPrintNode First = (TPrintNode)((TPrintNode)Again.get_Items(0)).get_Items(0);
                TPrintNode Second = (TPrintNode)((TPrintNode)Again.get_Items(0)).get_Items(1);
                Assert.Equal(2, First.NumberOfPrintOuts);
                Assert.Equal(0, Second.NumberOfPrintOuts);
            }
            finally
            {
                // Fully qualified because the local variable named File hides the System.IO.File
                // class here.
                System.IO.File.Delete(File);
            }
        }

        [Fact]
        public void PrintDialogPrintsEachSelectedFormOrAllInOneReportWithoutPageBreaks()
        {
            // The manager and the recording IReports are both registered with TDelphiUnity before
            // any printing, so the dialog code finds them there.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TFundamentalDataReports Reports = new TFundamentalDataReports();
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReports), Reports);
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TAuditStorageUnit Unit = NewUnit(out TMvFormItemMd Fundamental);
            ((TStrMd)Fundamental.GetAuditFormMd().FindModel("firmname-edit", false)).Value = "Firm AB";
            TPrintTreeRoot Tree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit);
            // SelectAll(1) gives every form one copy; setting Övrigt to 0 next leaves Grunddata as
            // the only selected printout.
            Tree.SelectAll(1);
            ((TPrintNode)((TPrintNode)Tree.get_Items(0)).get_Items(1)).NumberOfPrintOuts = 0;

            // with page breaks each selected form prints on its own, a preview once
            TPrintDlgForm.PrintOrPreview(TPrintDlgForm.qj.bzp, Unit, Tree, Manager, true, true);
            // One entry: Grunddata with default behaviour and one copy, while Övrigt at 0 is not
            // printed.
            Assert.Equal(new[] { "Grunddata:rbDefault:1" }, Reports.Printed);

            // without, the forms go into one report: the fundamental data form's values stand on its pages
            string Texts = Path.Combine(TMEPGlobal.ProgramPath, "FundamentalData.txt");
            // Writes 80 lines, L0 to L79, as the form's texts; the check below expects L1 as the
            // label beside the firm name.
            File.WriteAllLines(Texts, Enumerable.Range(0, 80).Select(I => "L" + I).ToArray());
            try
            {
                TPrintDlgForm.PrintOrPreview(TPrintDlgForm.qj.bzp, Unit, Tree, Manager, true, false);
                // Still only the earlier entry, because without page breaks nothing goes through
                // Print, only through PrintNoPageBreakReportPart.
                Assert.Single(Reports.Printed);
                Assert.IsType<NoPageBreakReportUnit.TNoPageBreakReport>(Reports.Compact);
                List<string> Rows = new List<string>();
                foreach (TPage Page in Reports.Compact.PageColl)
                    foreach (TRowObj Row in Page.Body)
                        Rows.Add(string.Join("|", Row.ColumnColl.Cast<TPrnTextObj>().Select(T => T.Text)));
                Assert.Contains("L1|Firm AB", Rows);
                // Every page of the compact report was previewed, the shared no-page-break
                // instance is cleared afterwards, and the print tree status is back to normal.
                Assert.Equal(Reports.Compact.PageColl.Count, Manager.PreviewPages.Count);
                Assert.Null(NoPageBreakReportUnit.TNoPageBreakReport.Instance);
                Assert.Equal(TPrintTreePrintingStatus.NormalPrintout, RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus);
            }
            finally
            {
                File.Delete(Texts);
            }
        }
    }
}
