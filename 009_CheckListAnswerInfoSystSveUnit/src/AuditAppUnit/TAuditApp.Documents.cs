using System;
using System.IO;
using CYVEVIAMessagesUnit;
using LogNetUnit;

namespace AuditAppUnit
{
    /// <summary>The file named by its name and folder, and the bureau client id the file is opened for.</summary>
    public struct ClientIdRec
    {
        public string ClientId;
        public string LocalFileName;
    }

    /// <summary>What the menu offers: no file open, an audit file open, or a template file (one in the templates folder).</summary>
    [Borland.Delphi.TUnitName("AuditAppUnit")]
    public enum TMenuState
    {
        msNoFile,
        msFileActive,
        msTemplateFileActive
    }

    /// <summary>
    /// The application object's document jobs around TAuditApp.cs: making a new document, saving one, the state kept
    /// while a file is read (its bureau client, a password error, a transfer of the annual accounts).
    /// </summary>
    public abstract partial class TAuditApp
    {
        protected TigerConnectionUnit.TCurrentClientIDS CurrentClientIDS = new TigerConnectionUnit.TCurrentClientIDS();

        bool FPassWordErrorChecked;

        /// <summary>Whether a storage unit is being read for a job of its own (not as the open document).</summary>
        public bool ReadingExclusiveStorage { get; set; }

        /// <summary>Whether last year's annual accounts are being transferred into the document.</summary>
        public bool TransferAnnualAccount { get; set; }

        /// <summary>Whether the open document holds changes not saved.</summary>
        public bool AnythingChanged
        {
            get { return ActiveStorageUnit != null && ActiveStorageUnit.AnythingChanged; }
        }

        public TMenuState MenuState
        {
            get
            {
                if (ActiveStorageUnit == null)
                    return TMenuState.msNoFile;
                return IsClientTemplate(ActiveStorageUnit) ? TMenuState.msTemplateFileActive : TMenuState.msFileActive;
            }
        }

        /// <summary>Whether the document's file is a template: a file of the templates folder.</summary>
        public bool IsClientTemplate(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            if (AuditStorageUnit == null || AuditStorageUnit.FileName == "")
                return false;
            return string.Equals(Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Path.GetDirectoryName(AuditStorageUnit.FileName)),
                Path.GetFullPath(RePaths.Units.RePaths.GetTemplatesPath(true)), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Sets up a model manager a document's storage unit takes in: the account row model manager finds its row manager
        /// templates in the template library and, for the program's own templates, in the program's folder; the accounts
        /// manager gets the document's accounts database (InitAccountsManager: while the storage file is read, the one
        /// the file holds is read into it); the word-processor documents are compiled from the templates they are
        /// connected to (CompileWpDoc).
        /// </summary>
        public void InitModelManager(object ModelManager)
        {
            AccountRowModelManagerUnit.TAccountRowModelManager RowModelManager = ModelManager as AccountRowModelManagerUnit.TAccountRowModelManager;
            if (RowModelManager != null)
                RowModelManager.set_OnGetTemplatePaths(GetTemplatePaths);
            AccountsManagerUnit.TAccountsManager AccountsManager = ModelManager as AccountsManagerUnit.TAccountsManager;
            if (AccountsManager != null)
                ((AuditStorageUnit.TAuditStorageUnit)AccountsManager.StorageUnit.Owner).InitAccountsManager(AccountsManager, true);
            WordProcessorModelManagerUnit.TWordProcessorModelManager WpModelManager = ModelManager as WordProcessorModelManagerUnit.TWordProcessorModelManager;
            if (WpModelManager != null)
                WpModelManager.Settings.OnCompileDoc = CompileWpDoc;
        }

        /// <summary>A word-processor document made anew from the template it is connected to; one with none stays as it is.</summary>
        void CompileWpDoc(WordProcessorModelUnit.TWordProcessorModel WpModel)
        {
            DocumentGeneratorModelUnit.TDocumentGeneratorModel Template = AuditWpRoutinesUnit.TWpRoutines.FindTemplateConnectedToWp((AuditStorageUnit.TAuditStorageUnit)WpModel.ModelManager.StorageUnit.Owner, WpModel);
            if (Template != null)
                Template.CompileDoc(WpModel, null);
        }

        void GetTemplatePaths(object Sender, Borland.Vcl.TStrings Paths)
        {
            Paths.Add(RePaths.Units.RePaths.GetTemplatesPath(false));
            Paths.Add(CyveviaSystemTypes.TMEPGlobal.ProgramPath);
        }

        /// <summary>The fields kept for the open document go back to no document.</summary>
        protected void InitAppFields()
        {
            CurrentClientIDS = new TigerConnectionUnit.TCurrentClientIDS();
            FPassWordErrorChecked = false;
            ReadingExclusiveStorage = false;
            TransferAnnualAccount = false;
        }

        /// <summary>
        /// Makes a new document in place of the open one (which the user may save first; false when the user cancels):
        /// an empty navigation tree, the document's templates from the template guide, the start page closed. A document
        /// made from the bureau is a bureau file.
        /// </summary>
        protected bool Private_NewAppDocument(bool FromBureau)
        {
            if (ActiveStorageUnit != null)
            {
                if (!OkToDeleteAll())
                    return false;
                DeleteAll(false);
            }
            AppStatusSet = AppStatusSet | TAppStatusSet.asNewDocument;
            try
            {
                AuditStorageUnit.TAuditStorageUnit FS = ForceActiveStorageUnit;
                FS.IsBureauFile = FromBureau;
                if (FS.GetTreeModel(false) == null)
                    FS.InsertTreeModel();
                TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(FS, false, TemplateGuideTypeUnit.TCalledFromType.cftNew, "");
                FS.AnythingChanged = true;
                ShowStartPage = false;
                if (NavigationViewInterface.TNavigationViewServices.NavigationView != null)
                    NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
                TLog.Msg(TLog.fb.bop, "{6D1E5F0A-2B47-4C8E-9E8B-5B1C1F3E7A10}", TLogLevel.llNormal, TLogType.ltInfo, "NewAppDocument [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, FS) + "]");
                return true;
            }
            finally
            {
                AppStatusSet = AppStatusSet & ~TAppStatusSet.asNewDocument;
            }
        }

        /// <summary>
        /// Saves the document: into its file, or AsTemplate a copy into the templates folder (under its file's name), the
        /// document staying on its own file, unsaved; a document without a file gets the default name in the save folder; a
        /// file saved (not as a template) goes to the top of the recent files. CheckFile refuses a document that may not be
        /// saved (a print-out version's, or one the user has locked). PaymentAdvice is handed on by nothing (what it switches
        /// stands nowhere). False, with the error shown, when the document was not saved.
        /// </summary>
        public bool WriteAll(bool CheckFile, bool AsTemplate, AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, bool PaymentAdvice)
        {
            if (AuditStorageUnit == null)
                return false;
            ReCustomerinfoUnit.TReCustomerInfo CustomerInfo = CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo as ReCustomerinfoUnit.TReCustomerInfo;
            if (CheckFile && ((CustomerInfo != null && CustomerInfo.PrintOutVersion) || AuditStorageUnit.UserHasLockedFile))
            {
                TMEPMessages.ErrMsg(TErrMsgKind.emsgInfo, 8237, "The file is locked and cannot be saved.", "", "");
                return false;
            }
            string FileName = AuditStorageUnit.FileName != "" ? AuditStorageUnit.FileName : AuditBasicUnit.TAuditBasic.GetDefaultWkaFileName(AuditStorageUnit);
            if (AsTemplate)
                FileName = RePaths.Units.RePaths.GetTemplatesPath(true) + Path.GetFileName(FileName);
            TLog.Msg(TLog.fb.bop, "{0C3B6E2D-7F41-4E0A-8D6B-2A9E5C4F1B21}", TLogLevel.llNormal, TLogType.ltInfo, "WriteAll [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, AuditStorageUnit) + "] to " + FileName);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FileName)));
                FileStorageUnit.TFileStorage Storage = AuditStorageUnit.StorageUnit.FileStorage;
                string OwnFileName = Storage.FileName;
                bool Locking = Storage.UseLockingFile;
                Storage.Save(FileName, new StorageTypes.TWriteSettings());
                if (AsTemplate)
                {
                    // Save made the template the document's file (and held it open): the document goes back to its own
                    Storage.UseLockingFile = false;
                    Storage.FileName = OwnFileName;
                    Storage.UseLockingFile = Locking;
                }
            }
            catch (Exception E)
            {
                TLog.Msg(TLog.fb.bop, "{0C3B6E2D-7F41-4E0A-8D6B-2A9E5C4F1B22}", TLogLevel.llNormal, TLogType.ltError, "WriteAll, EXCEPTION: " + E.Message + ". Filename: " + FileName);
                TMEPMessages.ErrMsg(TErrMsgKind.emsgInfo, 1452, "The file could not be saved: " + E.Message, "", "");
                return false;
            }
            if (!AsTemplate)
            {
                AuditStorageUnit.AnythingChanged = false;
                DelphiMruListUnit.TMruListHandler.AddFile(FileName);
            }
            return true;
        }

        /// <summary>
        /// Whether the bureau's client of the file is known: the id the caller gave, else the one the file holds.
        /// </summary>
        static bool FindCsvClientId(TAuditApp Self, ref ClientIdRec csvClientId, AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            if (csvClientId.ClientId == "")
                csvClientId.ClientId = AuditStorageUnit.ClientInfo.PersonId;
            return csvClientId.ClientId != "";
        }

        /// <summary>
        /// The account row manager template the file was made from must be in a template folder for the file's rows to be
        /// updated from it; a missing one is logged.
        /// </summary>
        protected void ValidateAccountRowManager(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            string Template = AuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName);
            if (Template != "" && AuditStorageUnit.AccountRowModelManager.FindTemplateFile(Template) == "")
                TLog.Msg(TLog.fb.bop, "{9B2F4C61-3E8D-4A7B-B1C5-6D0E2F8A4C33}", TLogLevel.llNormal, TLogType.ltInfo, "ValidateAccountRowManager: template " + Template + " is in no template folder");
        }

        /// <summary>The open document is no longer a bureau client's file.</summary>
        public void DisconnectBureauFile()
        {
            AuditStorageUnit.TAuditStorageUnit FS = ActiveStorageUnit;
            if (FS == null)
                return;
            FS.IsBureauFile = false;
            FS.ClientInfo.PersonId = "";
            FS.ClientInfo.PeriodId = "";
            FS.ClientInfo.ServiceId = 0;
            FS.AnythingChanged = true;
        }
    }
}
