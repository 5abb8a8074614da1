using System.Collections.Generic;
using System.IO;
using AuditStorageUnit;
using CYVEVIAMessagesUnit;
using DelphiUnityUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PdfExportSettingsUnit;
using PdfGeneratorUnit;
using PrintDlgUnit;
using PrintTreeUnit;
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
            Settings.FileName = Path.Combine(Path.GetTempPath(), "pdf-export-" + System.Guid.NewGuid() + ".pdf");
            List<string> Messages = new List<string>();
            Settings.OverrideErrorMessage = (Kind, Code, Msg) => { Messages.Add(Kind + ":" + Msg); return true; };
            TPdfExportOptions Options = new TPdfExportOptions(Settings, null);
            Options.ExportWithIndex = true;

            Assert.False(TPrintDlgForm.ExportPdf(TPrintDlgForm.qj.bzp, Tree, Manager, Settings, Options));
            Assert.Equal(new[] { TErrMsgKind.emsgError + ":ExportPdfFailedStr" }, Messages);
            Assert.False(File.Exists(Settings.FileName));
            // the manager prints on its printer again
            Assert.False(Manager.Exporting);
        }
    }
}
