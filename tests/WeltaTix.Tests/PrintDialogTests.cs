using System;
using System.Collections.Generic;
using System.IO;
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
        class MessageRecorder : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public readonly List<string> Messages = new List<string>();

            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
            {
                Messages.Add(Kind + " " + Text);
            }

            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action)
            {
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void PrintTreeTakesTheImportControlAndTheWholeDocumentsPdfAnswersWithoutTheLibrarysLicence()
        {
            // as App.SetupUnityContainer
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TDelphiUnity.GetInstance().RegisterType(typeof(IFactoryPrintNode_Command), typeof(PrintNodeFactory));
            TDelphiUnity.GetInstance().RegisterType(typeof(IPdfRoutines), typeof(WeltaTix.Dialogs.PrintDlg.PdfFunctions));

            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.FileName = Path.Combine(Path.GetTempPath(), "printdialog" + Guid.NewGuid().ToString("N") + ".wka");
            TItemMd Tree = Unit.GetTreeModel(true);
            TItemMd Stage = (TItemMd)Tree.AddModel(new TItemMd("{S1}", "Planering", TItemType.itemStandard, TVisible.vsAlways), false);
            Stage.AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "fundamental data", "Grunddata", 3, "{F0D}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            Stage.AddModel(new TCommandItemMd("{C1}", "Importkontroll", "ShowImportControlView"), false);
            Stage.AddModel(new TCommandItemMd("{C2}", "Kontosaldon", "ShowAccountBalanceView"), false);

            TPrintTreeRoot PrintTree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit);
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
                TMEPMessages.SetInterface(null);
            }
            Assert.Equal(new[] { TErrMsgKind.emsgError + " ExportPdfFailedStr" }, Recorder.Messages);
            Assert.False(File.Exists(Path.Combine(RePaths.Units.RePaths.GetPDFExportPath(true), Path.GetFileNameWithoutExtension(Unit.FileName) + ".pdf")));
            Assert.False(TReportGeneratorManager.GetInstance(null).Exporting);
        }
    }
}
