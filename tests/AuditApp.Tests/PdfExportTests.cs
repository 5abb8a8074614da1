/*
 * Covers PDF export of the print tree through the shared report generator manager. The first test
 * runs the print dialog's export routine and expects it to fail. It should report exactly one
 * error through the settings' OverrideErrorMessage hook, write no file and leave the manager out
 * of export mode. The second test exports a tree holding only an embedded PDF attachment with a
 * PDFsharp-backed generator. It then opens the result to check that the attachment's own pages
 * stand where its placeholder would be, with the first outline entry pointing at the first page.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AuditStorageUnit;
using CYVEVIAMessagesUnit;
using DelphiUnityUnit;
using ExecuteExternalUnit;
using ExternalDocumentPrintTreeUnit;
using ExternalDocumentUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PdfExportSettingsUnit;
using PdfGeneratorUnit;
using PrintDlgUnit;
using PrintTreeUnit;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class PdfExportTests
    {
        [Fact]
        public void PdfExportWithoutTheLibrarysLicenceTellsTheUserAndWritesNoFile()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            Unit.GetTreeModel(true).AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "fundamental data", "Grunddata", 3, "{F0D}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            TPrintTreeRoot Tree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit);
            Tree.SelectAll(1);

            TPdfExportSettings Settings = new TPdfExportSettings();
            // A GUID-named file in the temp folder, so runs do not collide and File.Exists can
            // show that nothing was written.
            Settings.FileName = Path.Combine(Path.GetTempPath(), "pdf-export-" + System.Guid.NewGuid() + ".pdf");
            List<string> Messages = new List<string>();
            // Collects each message as kind:text instead of showing it, so the test can compare
            // the strings.
            Settings.OverrideErrorMessage = (Kind, Code, Msg) => { Messages.Add(Kind + ":" + Msg); return true; };
            TPdfExportOptions Options = new TPdfExportOptions(Settings, null);
            Options.ExportWithIndex = true;

            Assert.False(TPrintDlgForm.ExportPdf(TPrintDlgForm.qj.bzp, Tree, Manager, Settings, Options));
            // Exactly one message is expected, an error.
            Assert.Equal(new[] { TErrMsgKind.emsgError + ":ExportPdfFailedStr" }, Messages);
            Assert.False(File.Exists(Settings.FileName));
            // the manager prints on its printer again
            Assert.False(Manager.Exporting);
        }

        [Fact]
        public void PdfExportPutsTheAttachedPdfsPagesInPlaceOfItsPlaceholderPage()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            // The merge is resolved through the container, so this registration gives
            // IMergeExternalPdf an implementation type to hand out.
            TDelphiUnity.GetInstance().RegisterType(typeof(IMergeExternalPdf), typeof(CyveviaHelpers.MergeExternalPdfImplementation));
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            // the file attached to the document: a PDF of two pages, told from the export's A4 pages by their widths
            string Attached = Path.Combine(Path.GetTempPath(), "attached-" + System.Guid.NewGuid() + ".pdf");
            using (PdfDocument Pdf = new PdfDocument())
            {
                Pdf.AddPage().Width = PdfSharp.Drawing.XUnit.FromPoint(300);
                Pdf.AddPage().Width = PdfSharp.Drawing.XUnit.FromPoint(400);
                Pdf.Save(Attached);
            }
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            // Called only for its side effect, before the print tree is built from the unit.
            Unit.GetTreeModel(true);
            TPrintTreeRoot Tree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit);
            TExternalDocument Document = Unit.ExternalDocumentManager.AddEmbedded(Attached, "Avtal", false, "");
            TExternalDocPrintTree Node = new TExternalDocPrintTree("Avtal", Document, new List<string> { "Avtal" });
            // One printout, so the attachment's pages appear once and the output should hold
            // exactly two pages.
            Node.NumberOfPrintOuts = 1;
            Tree.Add(Node);

            TPdfExportSettings Settings = new TPdfExportSettings();
            Settings.FileName = Path.Combine(Path.GetTempPath(), "pdf-export-" + System.Guid.NewGuid() + ".pdf");
            List<string> Messages = new List<string>();
            Settings.OverrideErrorMessage = (Kind, Code, Msg) => { Messages.Add(Kind + ":" + Msg); return true; };
            // the export of the print dialog, on the generator that writes its file with PDFsharp
            TLLPdfGenerator Generator = new TLLPdfGenerator(Manager);
            Generator.ExportOptions.ExportWithIndex = true;
            try
            {
                // StartExporting must succeed before Tree.Print sends pages to the generator.
                // EndExport finishes the file that PdfReader then opens.
                Assert.True(Manager.StartExporting(Generator, Settings));
                Tree.Print(Manager, false, true);
                Manager.EndExport();

                Assert.Empty(Messages);
                using (PdfDocument Written = PdfReader.Open(Settings.FileName, PdfDocumentOpenMode.Modify))
                {
                    // Only the attachment's two widths are present, in order, so no separate
                    // placeholder page is left in the output.
                    Assert.Equal(new[] { 300.0, 400.0 }, Written.Pages.Cast<PdfPage>().Select(Page => Page.Width.Point));
                    // With ExportWithIndex on, the test expects the first outline entry to point
                    // at the first attached page.
                    Assert.Same(Written.Pages[0], Written.Outlines[0].DestinationPage);
                }
            }
            finally
            {
                // Removes both temp files even when an assertion fails. File.Delete raises no
                // error if a file is absent.
                File.Delete(Settings.FileName);
                File.Delete(Attached);
            }
        }
    }
}
