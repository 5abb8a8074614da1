using System;
using System.Collections.Generic;
using System.IO;
using AuditAppUnit;
using AuditStorageUnit;
using CYVEVIAMessagesUnit;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The application object started by the annual accounts program to hand over last year's accounts (009
    /// TAuditApp.TransferFromAnnualAccountProgram over TTransferAnnualAccount): the command line names the audit file and
    /// the closing of books file.
    /// </summary>
    public class TransferFromAnnualAccountProgramTests : IDisposable
    {
        class TAnswers : IMEPMessages
        {
            public TAskMsgResult Answer = TAskMsgResult.amrYes;
            public readonly List<int> Shown = new List<int>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Shown.Add(HelpId); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { Shown.Add(HelpId); return Answer; }
        }

        readonly TAnswers Answers = new TAnswers();
        readonly WeltaTix.ViewModel.NavigationViewModel Navigation = new WeltaTix.ViewModel.NavigationViewModel();
        // The command line's options are read upper-cased: the files lie in a folder (relative to the current one) whose
        // name is upper case, as on a file system that tells no case apart.
        readonly string Folder = "TRANSFER" + Guid.NewGuid().ToString("N").ToUpperInvariant();
        readonly AuditApp App;

        public TransferFromAnnualAccountProgramTests()
        {
            Directory.CreateDirectory(Folder);
            TMEPMessages.SetInterface(Answers);
            NavigationViewInterface.TNavigationViewServices.NavigationView = Navigation;
            App = new AuditApp();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            App.Init();
        }

        public void Dispose()
        {
            Borland.Delphi.Units.System.SetCommandLine(null);
            App.DeleteAll(true);
            App.Free();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = null;
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
            NavigationViewInterface.TNavigationViewServices.NavigationView = null;
            TMEPMessages.SetInterface(null);
            Directory.Delete(Folder, true);
        }

        /// <summary>A saved audit document BOLAGET.WKA, closed again.</summary>
        string SavedAuditFile()
        {
            Assert.True(App.NewAppDocument());
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            Document.FileName = Path.GetFullPath(Path.Combine(Folder, "BOLAGET.WKA"));
            Assert.True(App.WriteAll(true, false, Document, true));
            return Folder + "/BOLAGET.WKA";
        }

        [Fact]
        public void WithoutTheAnnualAccountProgramsOptionsNothingIsTransferred()
        {
            Borland.Delphi.Units.System.SetCommandLine(new[] { "AuditApp.exe", "/admin" });
            Assert.False(App.TransferFromAnnualAccountProgram());
            Assert.Null(App.ActiveStorageUnit);
            Assert.Empty(Answers.Shown);
        }

        [Fact]
        public void TheAuditFileNamedIsOpenedAndTheTransferMadeIntoIt()
        {
            string AuditFile = SavedAuditFile();
            App.DeleteAll(true);
            Answers.Shown.Clear();
            Borland.Delphi.Units.System.SetCommandLine(new[] { "AuditApp.exe", "/BKFILE" + AuditFile, "/FROMFILE" + Folder + "/ALFA.BKS", "/ACCMANT" });

            Assert.True(App.TransferFromAnnualAccountProgram());

            Assert.NotNull(App.ActiveStorageUnit);
            Assert.Equal(Path.GetFullPath(Path.Combine(Folder, "BOLAGET.WKA")), Path.GetFullPath(App.ActiveStorageUnit.FileName));
            // the transfer ran on it: the new document has no financial year to take last year's accounts into
            Assert.Contains(793, Answers.Shown);
            Assert.False(App.TransferAnnualAccount);
        }

        [Fact]
        public void ATransferIsRefusedWhileAnotherAuditFileIsOpen()
        {
            SavedAuditFile();
            Answers.Shown.Clear();
            Borland.Delphi.Units.System.SetCommandLine(new[] { "AuditApp.exe", "/BKFILE" + Folder + "/ANNAT.WKA", "/FROMFILE" + Folder + "/ALFA.BKS", "/ACCMANT" });

            Assert.False(App.TransferFromAnnualAccountProgram());

            // "Overførslen fra Årsafslutning afbrydes. Filen i den angivne sti i Årsafslutning er ikke den samme ..."
            Assert.Equal(new[] { 790 }, Answers.Shown.ToArray());
        }
    }
}
