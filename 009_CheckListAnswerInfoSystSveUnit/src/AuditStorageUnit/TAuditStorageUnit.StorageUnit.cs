namespace AuditStorageUnit
{
    /// <summary>
    /// The audit document's storage unit (PelviZo's: its model managers and its file storage) and what the application
    /// reads of it: the word-processor and document-generator model managers, whether anything changed since the
    /// document was read or saved, the program version its models are written with. Its storage file holds the audit
    /// models and the import history (the entries added here) and the model managers that write themselves.
    /// </summary>
    public partial class TAuditStorageUnit
    {
        internal readonly PelviZo.TMEPStorageUnit FStorageUnit = new PelviZo.TMEPStorageUnit();

        static TAuditStorageUnit()
        {
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(AuditModelManagerUnit.TAuditModelManagerReadEntry.EntryType, AuditModelManagerUnit.TAuditModelManagerReadEntry.__Class.cgc, false);
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry("accounts-manager-package", AccountsManagerUnit.TAMStorageReadEntry.ClassRef.Instance, false);
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry.EntryType, AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry.ClassRef.Instance, false);
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(WordProcessorModelManagerUnit.TWordProcessorModelManager.EntryType, WordProcessorModelManagerUnit.TWordProcessorModelManagerReadEntry.ClassRef.Instance, false);
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(WordProcessorModelUnit.TWordProcessorModel.EntryType, WordProcessorModelManagerUnit.TWordProcessorModelReadEntry.ClassRef.Instance, false);
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager.EntryType, DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManagerReadEntry.ClassRef.Instance, false);
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(DocumentGeneratorModelUnit.TDocumentGeneratorModel.EntryType, DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelReadEntry.ClassRef.Instance, false);
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(AuditModelManagerUnit.TImportHistoryArchiveReadEntry.EntryType, AuditModelManagerUnit.TImportHistoryArchiveReadEntry.__Class.cgg, false);
            StorageEntryFactoryUnit.TStorageEntryFactory.RegisterEntry(FinancialYearsManagerUnit.TFinancialYearsManager.EntryType, FinancialYearsManagerUnit.TFinancialYearsManager.TReadEntry.ClassRef.Instance, false);
        }

        public TAuditStorageUnit()
        {
            FStorageUnit.Owner = this;
            ModelManager.OnManagerLoaded += ModelsLoaded;
            // the application sets up the model managers the document takes in (none outside the program: the storage unit does)
            FStorageUnit.ModelManagerInitializator = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            FStorageUnit.AddWriteEntry(new AuditModelManagerUnit.TAuditModelManagerWriteEntry(this));
            FStorageUnit.AddWriteEntry(new AuditModelManagerUnit.TImportHistoryArchiveWriteEntry(this));
            AuditAppUnit.TAuditMetaDataUtils MetaDataUtils = new AuditAppUnit.TAuditMetaDataUtils(this, false);
            FileStorageUnit.TFileStorageOptions Options = FStorageUnit.FileStorage.Options;
            Options.OnKeepOldValues = MetaDataUtils.KeepOldValues;
            Options.OnPreRead = MetaDataUtils.PreRead;
            Options.OnPostRead = MetaDataUtils.PostRead;
            Options.OnValidate = (aOwner, MetaData, Reading) => MetaDataUtils.Validate(MetaData, Reading);
        }

        /// <summary>The document's model managers (accounts, account rows ...), one of each class.</summary>
        public PelviZo.TMEPStorageUnit StorageUnit
        {
            get { return FStorageUnit; }
        }

        public WordProcessorModelManagerUnit.TWordProcessorModelManager WpModelManager
        {
            get { return (WordProcessorModelManagerUnit.TWordProcessorModelManager)FStorageUnit.InsertModelManager(typeof(WordProcessorModelManagerUnit.TWordProcessorModelManager)); }
        }

        public DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager DgdModelManager
        {
            get { return (DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager)FStorageUnit.InsertModelManager(typeof(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager)); }
        }

        public bool AnythingChanged
        {
            get { return FStorageUnit.GetAnythingChanged(); }
            set { FStorageUnit.SetAnythingChanged(value); }
        }

        /// <summary>Whether the navigation tree's status (what is done, what is left) is to be worked out again.</summary>
        public bool UpdatedTreeStatusNeeded { get; set; }

        /// <summary>Closes the document: its file is let go.</summary>
        public void Free()
        {
            FStorageUnit.FileStorage.UseLockingFile = false;
        }

        /// <summary>
        /// Makes the document's account rows from the row manager template (a storage file of the template folders: "AS_TOM.arm"
        /// the empty one): its row managers replace the document's, and the template is kept in the document's metadata
        /// with its name. KeepIntervals would keep the account intervals the document's rows have (no caller asks for it;
        /// what it keeps stands nowhere). False when no template folder holds the file or it cannot be read.
        /// </summary>
        public bool UpdateRowManagerTemplate(string TemplateFileName, bool KeepIntervals)
        {
            string FileName = AccountRowModelManager.FindTemplateFile(TemplateFileName);
            if (FileName == "" || !ReadRowManagerTemplate(FileName, FStorageUnit))
                return false;
            SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName, TemplateFileName);
            SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription, System.IO.Path.GetFileNameWithoutExtension(TemplateFileName));
            AnythingChanged = true;
            return true;
        }

        /// <summary>
        /// Reads the account row managers of the row manager template FileName into aStorageUnit; false when the file holds
        /// none or not all of them could be read.
        /// </summary>
        internal static bool ReadRowManagerTemplate(string FileName, PelviZo.TMEPStorageUnit aStorageUnit)
        {
            StorageTypes.IReadManager ReadManager = StorageManagerUnit.TStorageManager.GetReadManager(FileName);
            Borland.Vcl.TObjectList Entries = new Borland.Vcl.TObjectList();
            try
            {
                StorageXmlIndexUnit.IXMLFileType FileType;
                ReadManager.CreateEntriesWithClass("AccountRowModelManager", typeof(AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry), Entries, out FileType);
                return Entries.Count > 0 && ReadManager.ReadEntry((StorageTypes.TStorageReadEntry)Entries.get_Items(0), aStorageUnit);
            }
            finally
            {
                ReadManager.Close();
                Entries.Free();
            }
        }

        /// <summary>The program version the document's models are written with (the program's internal version).</summary>
        public string AppVersion
        {
            get
            {
                AuditAppUnit.TAuditApp App = AuditAppUnit.Units.AuditAppUnit.AuditApp;
                return App == null ? "" : App.Version.Internal.ToString();
            }
        }
    }
}
