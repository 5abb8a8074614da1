/*
 * Value-type bundle of settings for a template guide: storage units, how it was called, chart of
 * accounts and accounts manager choices, audit-step options, selection query flags, working-paper
 * choices and an incoming template version. Because it is a struct, assigning it copies every
 * field, so setting a field on a copy leaves the original unchanged.
 */
namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public struct TTemplateGuideStruct
    {
        public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
        public AuditStorageUnit.TAuditStorageUnit AuditStorageUnit;
        /// <summary>
        /// A default struct value leaves both flags false and every string field null.
        /// </summary>
        public bool CalledFromNewYear;
        public bool CalledFromNew;

        public TemplateGuideTypeUnit.TCalledFromType CalledFromType;
        public bool LockToNewestChartOfAccount;
        public string NewChartOfAccounts;
        public string NewChartOfAccountsFilter;
        public string NewAccountsManagerTemplateName;
        public string NewAccountsManagerFilePath;

        public string NewAccountsManagerDescription;

        public bool KeepIntervals;
        public TemplateGuideTypeUnit.TAuditStepOptions AuditStepTemplate;
        public TemplateGuideTypeUnit.TAuditStepOptions AuditStepStatus;
        public TemplateGuideTypeUnit.TAuditStepOptions AuditStepOptions;
        public string NewAuditStepTemplateFilePath;
        public bool UseSelectionQueries;
        public bool UseSelectionQueriesVisible;
        public string NewWpMallName;
        public string NewWpFilePath;
        public WpSelectionListUnit.TWpSelectionList DocSelect;
        public bool LeaveWpTemplate;
        public ReTypes.TAuditStepTempVersion IncomingATGTemplate;
    }
}
