/*
 * Builds a small document and checks two things on it: how the print dialog's tree is checked and
 * printed, and how exporting the whole document to PDF fails when the library has no licence.
 * Document() registers the report generator manager, the command print node factory and the PDF
 * routines in the unity container, then builds one stage holding a form and two command items, so
 * every test calls it first. The dialog tests point XDG_CONFIG_HOME at a temporary folder so the
 * settings they write land there, and they restore the old value in finally. The PDF test swaps
 * the global message interface for MessageRecorder while exporting, then sets it back to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Borland.Vcl;
using AuditStorageUnit;
using CYVEVIAMessagesUnit;
using DelphiUnityUnit;
using IPdfRoutinesUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintDlgUnit;
using PrintTreeUnit;
using ReportGeneratorManagerUnit;
using WeltaTix.Classes;
using WeltaTix.Dialogs.PrintDlg;
using WeltaTix.Modules.Imports.Sie;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The print dialog's tree and the PDF of a whole document as the start registers them (the command items' print
    /// node factory, the PDF routines): the import control command prints through its node, and without the PDF
    /// library's licence the document's PDF ends in the library's message and no file.
    /// </summary>
    public class PrintDialogTests
    {
        /// <summary>
        /// Records each ErrMsg as one string, so the PDF test can compare the error's kind and text
        /// in a single assertion.
        /// </summary>
        class MessageRecorder : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public readonly List<string> Messages = new List<string>();

            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
            {
                // Concatenating an enum gives its name, so an error reads, for example, "emsgError
                // ExportPdfFailedStr".
                Messages.Add(Kind + " " + Text);
            }

            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action)
            {
                // Any question asked during the export throws, so an unexpected confirmation fails
                // the test instead of being answered silently.
                throw new NotSupportedException();
            }
        }

        /// <summary>A document whose print tree has a stage with the fundamental data form and the import control (the start's registrations made).</summary>
        static TAuditStorageUnit Document()
        {
            // as App.SetupUnityContainer
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            // The command items get their print nodes through this factory, which the PDF test
            // expects to give a SieImportControlPrintNode for the import control.
            TDelphiUnity.GetInstance().RegisterType(typeof(IFactoryPrintNode_Command), typeof(PrintNodeFactory));
            TDelphiUnity.GetInstance().RegisterType(typeof(IPdfRoutines), typeof(WeltaTix.Dialogs.PrintDlg.PdfFunctions));

            TAuditStorageUnit Unit = new TAuditStorageUnit();
            // A GUID in format "N" (32 hex digits, no hyphens) keeps each run's file name unique,
            // and the PDF test derives the expected PDF name from this name.
            Unit.FileName = Path.Combine(Path.GetTempPath(), "printdialog" + Guid.NewGuid().ToString("N") + ".wka");
            TItemMd Tree = Unit.GetTreeModel(true);
            TItemMd Stage = (TItemMd)Tree.AddModel(new TItemMd("{S1}", "Planering", TItemType.itemStandard, TVisible.vsAlways), false);
            Stage.AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "fundamental data", "Grunddata", 3, "{F0D}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            Stage.AddModel(new TCommandItemMd("{C1}", "Importkontroll", "ShowImportControlView"), false);
            // The print tree built from this document holds only the form and the import control,
            // so the tests expect two children under the stage, not three.
            Stage.AddModel(new TCommandItemMd("{C2}", "Kontosaldon", "ShowAccountBalanceView"), false);
            return Unit;
        }

        [Fact]
        public void ThePrintDialogPrintsThePrintoutCheckedInItsTree()
        {
            TAuditStorageUnit Unit = Document();
            // the settings (the user's options, the template library where the dialog's selections are kept) in a folder of the test
            string Dir = Path.Combine(Path.GetTempPath(), "printdialog" + Guid.NewGuid().ToString("N"));
            // Saved so that finally can restore the variable for the rest of the test run.
            string OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Created before the settings write because TemplatesPath points at this existing
            // folder, unlike the new-installation test.
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            try
            {
                CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteString("Paths", "TemplatesPath", Dir, false);

                // as the Document menu's print opens its dialog (PrintDlgWindow.Execute)
                PrintDlgViewModel Dialog = new PrintDlgViewModel(Unit, BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit));
                // The dialog's Source holds exactly one root node, the stage.
                PrintNode Stage = Assert.Single(Dialog.Source);
                Assert.Equal(new[] { "Grunddata", "Importkontroll" }, Stage.Children.Select(N => N.Caption).ToArray());
                // With nothing checked, printing is disabled.
                Assert.False(Dialog.PrintCommand.CanExecute(null));

                // the import control checked: its printout, and that only, goes to the printer
                Stage.Children[1].IsChecked = true;
                // Checking one child also checks its stage, while the sibling form stays
                // unchecked.
                Assert.True(Stage.IsChecked);
                Assert.False(Stage.Children[0].IsChecked);
                Assert.True(Dialog.PrintCommand.CanExecute(null));
                Dialog.PrintWithPageBreak = true;
                Dialog.PrintCommand.Execute(null);

                // The printer is read back from the report generator manager of the document's
                // storage unit. Printing false shows the job ended, and the title shows which
                // printout ran.
                TPrinter Printer = TReportGeneratorManager.GetInstance(Unit.StorageUnit).PrinterDevice.Printer;
                Assert.False(Printer.Printing);
                Assert.NotEmpty(Printer.Pages);
                Assert.Equal(WeltaTix.Properties.Resources.SieImportControlView_Title, Printer.Title);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", OldConfig);
                // Recursive delete removes the settings and templates written during the test.
                Directory.Delete(Dir, true);
            }
        }

        [Fact]
        public void ThePrintDialogOpensOnANewInstallationWithoutTheTemplatesFolder()
        {
            TAuditStorageUnit Unit = Document();
            // This folder is never created here, which is how a fresh installation starts out.
            string Dir = Path.Combine(Path.GetTempPath(), "printdialog" + Guid.NewGuid().ToString("N"));
            string OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            try
            {
                // The templates path names a subfolder that does not exist, so the dialog has to
                // open without it.
                CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteString("Paths", "TemplatesPath", Path.Combine(Dir, "Templates"), false);

                PrintDlgViewModel Dialog = new PrintDlgViewModel(Unit, BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit));
                // A missing templates folder gives an empty settings list rather than an
                // exception.
                Assert.Empty(Dialog.SettingsList);
                Assert.False(Dialog.SettingsListHasData);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", OldConfig);
                // The test itself never creates the folder, so it is deleted only if the settings
                // write made it.
                if (Directory.Exists(Dir))
                    Directory.Delete(Dir, true);
            }
        }

        [Fact]
        public void PrintTreeTakesTheImportControlAndTheWholeDocumentsPdfAnswersWithoutTheLibrarysLicence()
        {
            TAuditStorageUnit Unit = Document();

            TPrintTreeRoot PrintTree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit);
            // The stage is the tree's first item, and its second child is the import control.
            TPrintNode StageNode = (TPrintNode)PrintTree.get_Items(0);
            Assert.Equal(2, StageNode.Count);
            Assert.IsType<SieImportControlPrintNode>(StageNode.get_Items(1));

            MessageRecorder Recorder = new MessageRecorder();
            TMEPMessages.SetInterface(Recorder);
            try
            {
                // as the new year's conversion makes the document's PDF
                TPrintDlgForm.CreateFullDokPDF(TPrintDlgForm.qj.bzp, Unit, PrintTree, false);
            }
            finally
            {
                // Reset in finally so the recorder does not stay installed after the test.
                TMEPMessages.SetInterface(null);
            }
            // Exactly one message arrives: the export error, with no other errors and no
            // questions.
            Assert.Equal(new[] { TErrMsgKind.emsgError + " ExportPdfFailedStr" }, Recorder.Messages);
            // The expected file would be the document name with ".pdf", e.g. "printdialog<32 hex
            // digits>.pdf", in the PDF export path.
            Assert.False(File.Exists(Path.Combine(RePaths.Units.RePaths.GetPDFExportPath(true), Path.GetFileNameWithoutExtension(Unit.FileName) + ".pdf")));
            // The manager is left not exporting even though the export failed.
            Assert.False(TReportGeneratorManager.GetInstance(null).Exporting);
        }
    }
}
