/*
 * Imports data from an annual-accounts closing archive (a BKS file, or an SIE, 00A or SE file
 * found beside it) into an audit storage unit: the account manager with its financial years, the
 * account row model managers, and a BAS export entry. Command-line arguments are upper-cased and
 * parsed by GetAnnualAccountParams, and separately by CheckIfTransfer, which decides whether a
 * transfer should run at all. TransferDataFromAnnualAccountProgram merges those arguments with its
 * own parameters, resolves the source files through GetAccImportFiles, opens the BKS archive with
 * a storage read manager, and reads the requested entries into the storage unit. A private
 * TransferContext carries the entry list, the current entry index and the origin file name between
 * the transfer and its helpers. CompData metadata records what was imported and from where.
 */
using System;
using Borland.Vcl;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using SysUtils = Borland.Vcl.Units.SysUtils;
using DelphiSystem = Borland.Delphi.Units.System;

namespace TransferAnnualAccountUnit
{
    /// <summary>
    /// Every member except InsertDB is static, so the class is used without an instance and holds
    /// no state between calls; per-run state lives in a TransferContext created for each transfer.
    /// </summary>
    public class TTransferAnnualAccount
    {
        /// <summary>
        /// Command-line option names. Each is matched with Contains against an upper-cased
        /// argument, and its value is then read by CopyFrom at a fixed 1-based position, so every
        /// option is expected to start its argument. cBasExport is also the entry name passed to
        /// CreateEntriesWithClass for the BAS export.
        /// </summary>
        public const string cBasExport = "BasExport";
        public const string INFileNameOpt = "/BKFILE";
        public const string SIEFileOpt = "/BKSIEFILE";
        public const string FromFileOpt = "/FROMFILE";
        public const string Param_BkPath = "/BKPATH";
        public const string WantAccManOpt = "/ACCMAN";
        public const string WantRowManOpt = "/ROWMAN";
        public const string WantSyncBASOpt = "/SYNCBAS";
        public const string StartDateOpt = "/STARTDT";
        public const string StopDateOpt = "/STOPDT";
        public const string TransDirOpt = "/TRANSDIR";
        public const string TxOldRowMan = "/OLDROWMAN";
        public const string TxAccMan = "TXACCMAN";
        public const string TxRowMan = "TXROWMAN";

        /// <summary>
        /// Mutable state shared by one transfer run and its private helpers. LEntryList and
        /// EntryIndex select the entry that CurrentEntry returns, so ReadAccountsManagerFromDB must
        /// be called while EntryIndex still points at the accounts entry being processed.
        /// TheOriginBKFileName is filled by GetAccImportFiles and later stored as the import file
        /// name when the run did not start from the audit side.
        /// </summary>
        private sealed class TransferContext
        {
            /// <summary>
            /// True when the run starts inside the audit application. Argument parsing, the opening
            /// confirmation and the row-manager question are then skipped, and true-path mode is
            /// forced.
            /// </summary>
            public bool ExecuteFromAudit;
            public AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit;
            public string TheOriginBKFileName = "";
            public TObjectList LEntryList;
            public int EntryIndex;
        }

        /// <summary>
        /// Delphi-style Copy(value, index) to the end of the string. The index is 1-based; an index
        /// past the end, or a null or empty value, gives an empty string, and an index below 1 is
        /// treated as 1. Example: CopyFrom("/ACCMANT", 8) returns "T", and CopyFrom("ABC", 4)
        /// returns "".
        /// </summary>
        private static string CopyFrom(string value, int index)
        {
            if (string.IsNullOrEmpty(value) || index > value.Length)
                return "";
            if (index < 1)
                index = 1;
            return value.Substring(index - 1);
        }

        /// <summary>
        /// Returns the entry at EntryIndex in the context's list. Callers keep EntryIndex below the
        /// list count and cast the result with as, so an entry of another class becomes null there.
        /// </summary>
        private static object CurrentEntry(TransferContext context)
        {
            return ((TList)context.LEntryList).get_Items(context.EntryIndex);
        }

        /// <summary>
        /// Strips one leading double quote and then one trailing one, each only while the string is
        /// longer than one character. Example: "C:\A.BKS" wrapped in quotes becomes C:\A.BKS, while
        /// a bare pair of quotes loses only the first and leaves a single quote. A string without a
        /// leading quote is returned unchanged even if it ends with one, and null becomes an empty
        /// string.
        /// </summary>
        internal static string RemoveQuotes(string Str)
        {
            if (Str != null && Str.Length > 1 && Str[0] == '"')
            {
                Str = Str.Substring(1);
                if (Str.Length > 1 && Str[Str.Length - 1] == '"')
                    Str = Str.Substring(0, Str.Length - 1);
            }
            return Str ?? "";
        }

        internal static void SendFileToAnnualAccount(string INFileName)
        {
        }

        /// <summary>
        /// Looks up post list 1 of the active storage unit and returns true only when such a list
        /// exists and its first model's Id is 10A. A missing list gives false. The direct cast to
        /// TPostMd throws if model 0 is of another type.
        /// </summary>
        internal static bool CheckIfNewNORRowManager()
        {
            AuditStorageUnit.TAuditStorageUnit storageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            MvModelUnit.TMd postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(storageUnit, 1);
            bool result = false;
            if (postList != null)
                result = ((MvAuditStepModelsUnit.TPostMd)postList.GetModel(0)).Id == "10A";
            return result;
        }

        /// <summary>
        /// The result carries a leading and a trailing space, so callers concatenate it into log
        /// text without adding their own separators.
        /// </summary>
        internal static string BoolToString(bool aValue)
        {
            string result = " FALSE ";
            if (aValue)
                result = " TRUE ";
            return result;
        }

        internal bool InsertDB(TStream aStream, AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            return true;
        }

        internal static bool IsSQLite()
        {
            return false;
        }

        /// <summary>
        /// Scans every command-line argument once, upper-cased, and writes the recognised option
        /// values into the ref parameters. Parameters whose options are absent keep what the caller
        /// passed in, except UseTrue_BkPath, which is reset to false first. Because matching
        /// happens after upper-casing, file names come back upper-cased and a value t counts as T.
        /// A /BKFILE naming a missing file clears INFileName and FromFile, warns, and returns at
        /// once, skipping later arguments and the /BKPATH step after the loop.
        /// </summary>
        public static void GetAnnualAccountParams(ref string INFileName, ref string FromFile, ref bool WantAccMan, ref bool WantRowMan, ref bool WantSyncBAS, ref string TransDir, ref string StartDate, ref string StopDate, ref bool OldRowMan, ref bool UseTrue_BkPath)
        {
            TLog.Msg("{C22DA29B-E0ED-4AB8-A1B2-BC393A9B04F0}", TLogLevel.llNormal, TLogType.ltInfo, "TTransferAnnualAccount.GetAnnualAccountParams START");
            string sieFile = "";
            string trueBkPath = "";
            string value;
            UseTrue_BkPath = false;

            int paramCount = DelphiSystem.ParamCount();
            // Arguments are numbered from 1, as with Delphi ParamStr. Index 0, the program itself,
            // is not examined.
            for (int index = 1; index <= paramCount; index++)
            {
                string param = SysUtils.AnsiUpperCase(DelphiSystem.ParamStr(index));
                TLog.Msg("{C22DA29B-E0ED-4AB8-A1B2-BC393A9B04F0}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("-Params ", SysUtils.IntToStr(index), ": ", param));

                // Of /BKFILE, /BKSIEFILE and /FROMFILE, only the first match is handled for each
                // argument. The checks that follow are independent ifs and all run on every
                // argument.
                if (param.Contains(INFileNameOpt))
                {
                    // Position 8 is the first character after the seven-character option text. An
                    // empty value passes the existence check and leaves INFileName empty.
                    INFileName = RemoveQuotes(CopyFrom(param, 8));
                    if (!string.IsNullOrEmpty(INFileName) && !SysUtils.FileExists(INFileName))
                    {
                        FromFile = "";
                        INFileName = "";
                        sieFile = "";
                        TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 795, "Revisionsfilen findes ikke. Overførsel kan ikke foretages.", "", "");
                        return;
                    }
                    TLog.Msg("{2990A4C2-EF0B-48E2-B119-CC7CAA0A2398}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("INFileName: ", INFileName, "  TTransferAnnualAccount.GetAnnualAccountParams"));
                }
                else if (param.Contains(SIEFileOpt))
                {
                    // Position 11 follows the ten-character /BKSIEFILE text.
                    sieFile = RemoveQuotes(CopyFrom(param, 11));
                }
                else if (param.Contains(FromFileOpt))
                {
                    // FromFile is kept whether or not the file exists; existence is only logged
                    // here. A missing file is dealt with later by GetAccImportFiles and by the BKS
                    // existence check in the transfer.
                    FromFile = RemoveQuotes(CopyFrom(param, 10));
                    if (SysUtils.FileExists(FromFile))
                        TLog.Msg("{45EDC133-99D0-4823-813C-3E72966D6EC9}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("Exist TRUE, FromFile: ", FromFile, "  TTransferAnnualAccount.GetAnnualAccountParams"));
                    else
                        TLog.Msg("{45EDC133-99D0-4823-813C-3E72966D6EC9}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("Exist FALSE, FromFile: ", FromFile, "  TTransferAnnualAccount.GetAnnualAccountParams"));
                }

                if (param.Contains(WantAccManOpt))
                {
                    value = RemoveQuotes(CopyFrom(param, 8));
                    // Only an exact T after the option sets the flag. Any other value, including
                    // an empty one, sets it false and overwrites the caller's value.
                    WantAccMan = value == "T";
                    TLog.Msg("{71E775CA-CF09-40C1-965B-5AB2F4DA514D}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("WantAccMan: ", BoolToString(WantAccMan), "  TTransferAnnualAccount.GetAnnualAccountParams"));
                }

                if (param.Contains(WantRowManOpt))
                {
                    value = RemoveQuotes(CopyFrom(param, 8));
                    WantRowMan = value == "T";
                    TLog.Msg("{49ED8DF6-93C4-4163-9185-695D26A74162}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("WantRowMan: ", BoolToString(WantRowMan), "  TTransferAnnualAccount.GetAnnualAccountParams"));
                }

                if (param.Contains(Param_BkPath))
                {
                    // The value starts at position 10, skipping the first nine characters of the
                    // argument. A path that does not exist is discarded here, so it cannot replace
                    // FromFile after the loop.
                    trueBkPath = RemoveQuotes(CopyFrom(param, 10));
                    if (SysUtils.FileExists(trueBkPath))
                    {
                        TLog.Msg("{611300C0-79F5-412D-B0C0-EBD387D0D96E}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("Exist TRUE, True_BkPath: ", trueBkPath, "  TTransferAnnualAccount.GetAnnualAccountParams"));
                    }
                    else
                    {
                        TLog.Msg("{611300C0-79F5-412D-B0C0-EBD387D0D96E}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("Exist FALSE, True_BkPath: ", trueBkPath, " (True_BkPath is set to empty string) TTransferAnnualAccount.GetAnnualAccountParams"));
                        trueBkPath = "";
                    }
                }

                if (param.Contains(WantSyncBASOpt))
                {
                    // The value starts at position 9, right after the eight-character /SYNCBAS
                    // text. As with the other flags, only T sets it.
                    value = RemoveQuotes(CopyFrom(param, 9));
                    WantSyncBAS = value == "T";
                }

                if (param.Contains(TransDirOpt))
                {
                    // TransDir, StartDate and StopDate are copied as raw text after their options.
                    // The path and date formats are not checked.
                    TransDir = RemoveQuotes(CopyFrom(param, 10));
                }

                if (param.Contains(StartDateOpt))
                {
                    StartDate = RemoveQuotes(CopyFrom(param, 9));
                    TLog.Msg("{7D53735C-ED06-41DE-BEEB-DAA6A77924A0}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("StartDate: ", StartDate, "  TTransferAnnualAccount.GetAnnualAccountParams"));
                }

                if (param.Contains(StopDateOpt))
                {
                    StopDate = RemoveQuotes(CopyFrom(param, 8));
                    TLog.Msg("{532A7137-6516-48D5-A0C3-41D8E46229B1}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("StopDate: ", StopDate, "  TTransferAnnualAccount.GetAnnualAccountParams"));
                }

                // This check runs at the end of every iteration. A missing SIE file therefore
                // warns right after the argument that named it, and is then cleared so that later
                // iterations stay silent.
                if (!string.IsNullOrEmpty(sieFile) && !SysUtils.FileExists(sieFile))
                {
                    TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 791, "SIE-filen eksisterer ikke", "", "");
                    sieFile = "";
                }

                // This option only ever sets OldRowMan to true and never clears it, so a true from
                // the caller survives when the option is absent.
                if (param.Contains(TxOldRowMan))
                {
                    OldRowMan = true;
                    TLog.Msg("{D7933854-84B8-4E66-B5E9-63496B34410A}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("OldRowMan: ", BoolToString(OldRowMan), "  TTransferAnnualAccount.GetAnnualAccountParams"));
                }
            }

            TLog.Msg("{A5CAC31B-1858-47D8-9213-9AC465FDA80A}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("ParamCount: ", SysUtils.IntToStr(DelphiSystem.ParamCount()), "  TTransferAnnualAccount.GetAnnualAccountParams"));
            // An existing /BKPATH takes priority over /FROMFILE regardless of argument order. It
            // also marks the source as a true path, which GetAccImportFiles later uses to treat
            // the BKS file itself as the SIE source.
            if (!string.IsNullOrEmpty(trueBkPath))
            {
                FromFile = trueBkPath;
                UseTrue_BkPath = true;
                TLog.Msg("{AF86F57F-F7D3-46B2-8617-CEB9981103F4}", TLogLevel.llNormal, TLogType.ltInfo, "True_BkPath contains a Path -> FromFile := True_BkPath  TTransferAnnualAccount.GetAnnualAccountParams");
                TLog.Msg("{81B109AF-C5AE-4C1D-AD6A-A864CD2A8EC2}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("UseTrue_BkPath: ", BoolToString(UseTrue_BkPath), "  TTransferAnnualAccount.GetAnnualAccountParams"));
                TLog.Msg("{A5CAC31B-1858-47D8-9213-9AC465FDA80A}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("FromFile(True_BkPath): ", FromFile, "  TTransferAnnualAccount.GetAnnualAccountParams"));
            }
            TLog.Msg("{93F678BB-218D-46FB-82CA-C58B893F569F}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("sieFile: ", sieFile, "  TTransferAnnualAccount.GetAnnualAccountParams"));
            TLog.Msg("{893E09D4-1E12-44AD-B016-6E6EA924370D}", TLogLevel.llNormal, TLogType.ltInfo, "TTransferAnnualAccount.GetAnnualAccountParams END");
        }

        /// <summary>
        /// Runs one import from a closing archive into LAuditStorageUnit. Command-line values are
        /// merged with the explicit parameters: a flag parameter can only switch a wanted part on,
        /// and a file parameter is used only when the command line gave none and the file exists.
        /// The run then checks that the storage unit has financial years, asks for confirmation,
        /// resolves the BKS and SIE names, and opens the BKS archive. It imports the account
        /// manager from SIE or from the archive, then the row managers and the BAS export as
        /// requested. Finally it stamps the import details into the company data.
        /// </summary>
        public static void TransferDataFromAnnualAccountProgram(AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit, string DoTransferFromFile = "", string DoTransferReFile = "", bool DoTransferAccMan = false, bool DoTransferRowMan = false, bool IsOldRowMan = false, bool DoTransferFundData = false, bool ExecuteFromAudit = false)
        {
            // A fresh context is created for each run, so the entry list, index and origin name
            // never carry over from an earlier run.
            TransferContext context = new TransferContext();
            context.ExecuteFromAudit = ExecuteFromAudit;
            context.LAuditStorageUnit = LAuditStorageUnit;

            string reFileName = "";
            string fromFile = "";
            bool wantAccMan = false;
            bool wantRowMan = false;
            bool wantSyncBas = false;
            string transDir = "";
            string startDate = "";
            string stopDate = "";
            bool oldRowMan = false;
            bool useTrueBkPath = false;
            string bksFileName = "";
            string sieFileName = "";

            TLog.Msg("{FA7DAF98-DEE1-4003-BC04-A2EF2374C354}", TLogLevel.llNormal, TLogType.ltInfo, "TTransferAnnualAccount.TransferDataFromAnnualAccountProgram START");
            // The hourglass pushed here is popped in the outer finally. That finally also covers
            // the early returns inside the try below.
            ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(Borland.Vcl.Units.Controls.crHourGlass);

            bool okToImportAccBks = false;
            bool okToImportAccSie = false;
            bool rowManImported = false;
            bool accManImported = false;
            bool fundDataImported = false;
            context.TheOriginBKFileName = "";
            string dbGuid = "";

            // From inside the audit application the command line is ignored and true-path mode is
            // forced. fromFile then comes only from DoTransferFromFile, and GetAccImportFiles
            // takes it as the BKS file when it exists.
            if (!context.ExecuteFromAudit)
                GetAnnualAccountParams(ref reFileName, ref fromFile, ref wantAccMan, ref wantRowMan, ref wantSyncBas, ref transDir, ref startDate, ref stopDate, ref oldRowMan, ref useTrueBkPath);
            else
                useTrueBkPath = true;

            // Explicit parameters only raise flags. A true DoTransferAccMan forces the part on,
            // while false leaves a command-line T in place.
            if (DoTransferAccMan && !wantAccMan)
                wantAccMan = true;
            if (DoTransferRowMan && !wantRowMan)
                wantRowMan = true;
            if (IsOldRowMan && !oldRowMan)
                oldRowMan = true;
            // File parameters only fill gaps. A name from the command line wins, and
            // DoTransferFromFile is ignored unless that file exists, so fromFile can stay empty.
            if (string.IsNullOrEmpty(fromFile) && SysUtils.FileExists(DoTransferFromFile))
                fromFile = DoTransferFromFile;
            if (string.IsNullOrEmpty(reFileName) && SysUtils.FileExists(DoTransferReFile))
                reFileName = DoTransferReFile;
            if (DoTransferFundData && !wantSyncBas)
                wantSyncBas = true;

            try
            {
                bool repeatAccMan = true;
                // A storage unit with no financial year aborts with warning 793. The return still
                // passes through the finally that restores the cursor.
                if (context.LAuditStorageUnit != null && CompDataUnit.TCompData.GetFinancialYearCount(context.LAuditStorageUnit) < 1)
                {
                    TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 793, "Revisionsfilen mangler regnskabsår. Overførsel kan ikke foretages.", "", "");
                    return;
                }
                // No confirmation is asked from the audit side. Otherwise, answering No ends the
                // run before any file is touched.
                if (!context.ExecuteFromAudit && TMEPMessages.AskMsg(794, "Vil du overføre stamdata og saldobalance fra Årsafslutning?", TAskMsgBtn.ambBtnYesNo) == TAskMsgResult.amrNo)
                    return;

                TLog.Msg("{43D697A4-96BA-4E40-B2E4-CAE69371181C}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("AAFileName: ", fromFile));
                TLog.Msg("{A85A4E39-3F37-4BCB-B2AF-E3B40F35943F}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("_BKS_FileName (BEFORE GetAccImportFiles): ", bksFileName));
                TLog.Msg("{5C7029E3-4430-4C1E-AE81-BA5176911A18}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("_SIE_FileName (BEFORE GetAccImportFiles): ", sieFileName));
                // GetAccImportFiles clears and refills both names and may set
                // context.TheOriginBKFileName. The log lines before and after record that change.
                GetAccImportFiles(context, fromFile, useTrueBkPath, ref bksFileName, ref sieFileName);
                TLog.Msg("{F1B54558-3169-43D0-B06E-3114361F2D45}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("_BKS_FileName (AFTER GetAccImportFiles): ", bksFileName));
                TLog.Msg("{BDC9CB92-B68A-406A-896C-A0F9FF3AE95F}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("_SIE_FileName (AFTER GetAccImportFiles): ", sieFileName));
                TLog.Msg("{D7DF4069-B63D-40FC-AB4E-E11E71D90109}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("GetMultYearTransfer: ", BoolToString(RePaths.Units.RePaths.GetMultYearTransfer()), "(If true means reading from the Bokslutsfile database)"));

                // Without an existing BKS archive there is nothing to open, so the run stops with
                // warning 792. No read manager exists yet, so only the cursor needs restoring.
                if (!SysUtils.FileExists(bksFileName))
                {
                    TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 792, string.Concat("The file: ", bksFileName, "  can not be found."), "", "");
                    TLog.Msg("{0170567A-F636-4A83-8D12-D1144D3C46CD}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat(bksFileName, " -> File is not found"));
                    return;
                }

                StorageTypes.IReadManager readManager = StorageManagerUnit.TStorageManager.GetReadManager(bksFileName);
                // The archive status is only logged. Every status, including locked or unknown,
                // continues to the import.
                switch (readManager.GetArchiveStatus())
                {
                    case StorageTypes.TArchiveStatus.asOk:
                    case StorageTypes.TArchiveStatus.asWriteDenied:
                    case StorageTypes.TArchiveStatus.asReadOnly:
                        TLog.Msg("{D0366A75-E51E-4ADB-80E4-BFA6D56DED33}", TLogLevel.llNormal, TLogType.ltInfo, "LReadManager.GetArchiveStatus -> asOk, asWriteDenied, asReadOnly");
                        break;
                    case StorageTypes.TArchiveStatus.asLocked:
                        TLog.Msg("{939975C2-4E4F-4520-A659-6BC35B4A61F3}", TLogLevel.llNormal, TLogType.ltInfo, "LReadManager.GetArchiveStatus -> asLocked");
                        break;
                    default:
                        TLog.Msg("{7688D432-68D6-4D92-A0A0-38D82CDC4D7E}", TLogLevel.llNormal, TLogType.ltInfo, "LReadManager.GetArchiveStatus -> Undefined things has happed");
                        break;
                }
                TLog.Msg("{0D7D1181-34F5-4CE4-8B05-6E206A885F67}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("LReadManager Assigned: ", BoolToString(readManager != null)));

                // The entry list is created here and freed together with the read manager in the
                // inner finally. Each import section below fills it through CreateEntriesWithClass
                // and scans it with EntryIndex.
                context.LEntryList = new TObjectList();
                // Open views are closed before any entry is read into the storage unit.
                ViewUtils.TViewUtils.CloseAllViews();
                try
                {
                    StorageXmlIndexUnit.IXMLFileType fileType;
                    bool searching;

                    int localYearCount = CompDataUnit.TCompData.GetFinancialYearCount(context.LAuditStorageUnit);
                    TLog.Msg("{B136FB4A-768C-4574-A09B-0C4DA3ACFB53}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("LocalFinancialYearCount: ", SysUtils.IntToStr(localYearCount)));
                    // The audit file counts as empty when it has financial years but year 1 has a
                    // zero start date. Example: one local year whose start is 0 gives true. No
                    // local years at all would give false, but that case already returned with
                    // warning 793.
                    bool auditFileIsEmpty = localYearCount > 0 && CompDataUnit.TCompData.GetStartFinancialYearTDateTime(context.LAuditStorageUnit, 1) == (Borland.Delphi.TDateTime)0;

                    // When an account manager exists and year 1 has a real start date, emptiness
                    // is decided instead by whether that year's date range holds any account
                    // information. This replaces the start-date test above.
                    if (context.LAuditStorageUnit.AccountsManager != null && CompDataUnit.TCompData.GetFinancialYearCount(context.LAuditStorageUnit) > 0 && CompDataUnit.TCompData.GetStartFinancialYearTDateTime(context.LAuditStorageUnit, 1) != (Borland.Delphi.TDateTime)0)
                    {
                        TLog.Msg("{8399C394-C08E-4FE9-A0E5-855E603390C1}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("AuditfileIsEmpty is overwritten from: ", BoolToString(auditFileIsEmpty)));
                        auditFileIsEmpty = !context.LAuditStorageUnit.AccountsManager.FinancialYearContainsAccountsInfo(CompDataUnit.TCompData.GetStartFinancialYearTDateTime(context.LAuditStorageUnit, 1), CompDataUnit.TCompData.GetEndFinancialYearTDateTime(context.LAuditStorageUnit, 1));
                        TLog.Msg("{032CDC1B-C0E1-4B8D-8F59-1270CF089356}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("AuditfileIsEmpty is overwritten to: ", BoolToString(auditFileIsEmpty)));
                    }
                    TLog.Msg("{6149BDBC-B0FE-4287-B852-FBCD77545110}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("GetMultYearTransfer: ", BoolToString(RePaths.Units.RePaths.GetMultYearTransfer())));
                    TLog.Msg("{3FE2CA55-F576-4B3F-8A19-5B7A60D9D403}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("AuditfileIsEmpty: ", BoolToString(auditFileIsEmpty)));

                    // Chooses the account source. In single-year mode, or when the audit file is
                    // empty, an existing SIE candidate is imported without a prompt. Without one,
                    // the user may accept importing all years from the BKS archive (OK) or import
                    // nothing (Cancel). In multi-year mode with a non-empty audit file the BKS
                    // archive is always used. At most one of the two flags ends up true.
                    if (!RePaths.Units.RePaths.GetMultYearTransfer() || auditFileIsEmpty)
                    {
                        if (SysUtils.FileExists(sieFileName))
                        {
                            TLog.Msg("{3FE2CA55-F576-4B3F-8A19-5B7A60D9D403}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("_SIE_FileName (exists): ", sieFileName));
                            okToImportAccSie = true;
                            okToImportAccBks = false;
                        }
                        else
                        {
                            TLog.Msg("{3FE2CA55-F576-4B3F-8A19-5B7A60D9D403}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("_SIE_FileName (does not exists): ", sieFileName));
                            if (TMEPMessages.AskMsg(767, "Alle regnskabsår vil blive overført fra Årsafslutning, hvis ikke søge sti til at importere fra Årsafslutning ændret sig i Værktøj/Indstillinger/Directories.", TAskMsgBtn.abOkCancel) == TAskMsgResult.mrOK)
                            {
                                okToImportAccSie = false;
                                okToImportAccBks = true;
                            }
                            else
                            {
                                okToImportAccSie = false;
                                okToImportAccBks = false;
                            }
                        }
                    }
                    else
                    {
                        okToImportAccSie = false;
                        okToImportAccBks = true;
                    }

                    TLog.Msg("{B63A37DC-0E2B-44D4-A60F-AE1DE62678C9}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("OKToImportAccSIE: ", BoolToString(okToImportAccSie)));
                    TLog.Msg("{3834C20C-4B2A-4E78-BE6C-70BF9374006B}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("OKToImportAccBKS: ", BoolToString(okToImportAccBks)));
                    TLog.Msg("{D5D9AB3D-B346-4C50-93A8-FC8892C517C0}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("AccMan: ", BoolToString(wantAccMan)));

                    // SIE import runs only when the account manager is wanted, and its result
                    // becomes accManImported. When GetAccImportFiles set the SIE name equal to the
                    // BKS name, this path feeds the BKS file itself to the SIE reader.
                    if (okToImportAccSie && !okToImportAccBks && wantAccMan)
                    {
                        TLog.Msg("{640E432B-AE13-4EEC-B71B-79B56DC550C6}", TLogLevel.llNormal, TLogType.ltInfo, "ImportBokslut - import of BKS, 00A or SIE-file - TSieFileReader.Import START");
                        accManImported = SieImportUnit.TSieFileReader.Import(context.LAuditStorageUnit, SieImportUnit.TSieImportType.sitDefault, sieFileName, false);
                        TLog.Msg("{F9606250-8ACC-4555-9C54-2ED09D722C19}", TLogLevel.llNormal, TLogType.ltInfo, "ImportBokslut - import of BKS, 00A or SIE-file - TSieFileReader.Import END");
                    }
                    else if (okToImportAccBks && !okToImportAccSie)
                    {
                        TLog.Msg("{40C78E12-8CC8-4A1D-9247-E442C4B5CD07}", TLogLevel.llNormal, TLogType.ltInfo, "ImportBokslut - internal AccountManager instead of import SIE: START");
                        if (wantAccMan)
                        {
                            TLog.Msg("{33A9EC2E-BA47-423A-A67F-5C4156E53D09}", TLogLevel.llNormal, TLogType.ltInfo, "AccMan: True. START");
                            // The loop normally runs once. It repeats only when the year fix-up
                            // below has rewritten local year 0 with imported dates; the entries
                            // are then created and read again against the changed year.
                            while (repeatAccMan)
                            {
                                repeatAccMan = false;
                                // Fills LEntryList with TAMStorageReadEntry objects for the
                                // accounts-manager-package items in the archive. fileType is not
                                // used afterwards.
                                readManager.CreateEntriesWithClass("accounts-manager-package", typeof(AccountsManagerUnit.TAMStorageReadEntry), context.LEntryList, out fileType);
                                fileType = null;
                                TLog.Msg("{4DF1B566-7346-439F-BFD6-DA7EE7E813BB}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("AccMan Assigned LEntryList: ", BoolToString(context.LEntryList != null)));

                                searching = true;
                                context.EntryIndex = 0;
                                // Stops at the first entry that is read. Entries of another class
                                // are skipped, and a failed SQLite conversion leaves searching
                                // true, so the next entry is tried.
                                while (searching && context.EntryIndex < ((TList)context.LEntryList).Count)
                                {
                                    AccountsManagerUnit.TAMStorageReadEntry accEntry = CurrentEntry(context) as AccountsManagerUnit.TAMStorageReadEntry;
                                    if (accEntry != null)
                                    {
                                        // An entry stored as SQLite with a database GUID is
                                        // converted before it is read. Any other entry, including
                                        // a SQLite one without a GUID, is read directly from the
                                        // archive below.
                                        if (accEntry.StoredDBType == AMConstantsUnit.TAMDbType.adtSQLite && !string.IsNullOrEmpty(accEntry.GUID_DB))
                                        {
                                            dbGuid = accEntry.GUID_DB;
                                            TLog.Msg("{1934E7BB-24F9-47AA-B97A-AA7743151751}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("SQLite convert START GUID:  ", accEntry.GUID_DB));
                                            // First attempt: GetConvertedMdb with the GUID,
                                            // targeting the temp path followed by the GUID. On
                                            // success the accounts manager is loaded from that
                                            // file.
                                            if (ConvertMdbToSQLiteUnit.TConvertMdbToSQLiteHelper.GetConvertedMdb(accEntry.GUID_DB, string.Concat(CyveviaSystemUtils.TFileUtils.GetTempPath(), dbGuid)))
                                            {
                                                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("TransferAnnualAccount", "ConvertMdbToSQLiteConvertedMdb", "", "");
                                                // ReadAccountsManagerFromDB reads the GUID for its
                                                // log from the current entry. That entry is still
                                                // accEntry, because EntryIndex is only advanced
                                                // after this branch.
                                                ReadAccountsManagerFromDB(context, string.Concat(CyveviaSystemUtils.TFileUtils.GetTempPath(), "/", dbGuid));
                                                searching = false;
                                            }
                                            else
                                            {
                                                // Second attempt: extract the closing-of-books
                                                // database from the BKS file through a separate read
                                                // manager, then convert it into the same temp target
                                                // with accounts_swe as the last argument. An empty
                                                // extraction result skips conversion silently, and a
                                                // failed conversion shows error 4572. In both cases
                                                // searching stays true.
                                                string closingDbFile = ExtractClosingOfBookDB(bksFileName);
                                                if (!string.IsNullOrEmpty(closingDbFile))
                                                {
                                                    if (ConvertMdbToSQLiteUnit.TConvertMdbToSQLiteHelper.ConvertSQLiteToMdb(closingDbFile, string.Concat(CyveviaSystemUtils.TFileUtils.GetTempPath(), dbGuid), "accounts_swe"))
                                                    {
                                                        AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("TransferAnnualAccount", "ConvertMdbToSQLiteConvertSQLiteToMdb", "", "");
                                                        ReadAccountsManagerFromDB(context, string.Concat(CyveviaSystemUtils.TFileUtils.GetTempPath(), dbGuid));
                                                        searching = false;
                                                    }
                                                    else
                                                    {
                                                        TLog.Msg("{E1957925-34E3-4FA8-9C2E-2B3243BBC6D2}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("SQLite convert ERROR 1GUID:  ", accEntry.GUID_DB));
                                                        TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 4572, "Import av avsnittsindelning kunde inte slutföras på grund av att databaskonverteringen misslyckades", "", "");
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            TLog.Msg("{2A7BEA3C-912B-4C04-AD56-936406723CBA}", TLogLevel.llNormal, TLogType.ltInfo, "The Boksluts file contains an ordinare Jet-database - no need for conversion");
                                            // An entry that needs no conversion is read straight
                                            // into the storage unit by the read manager.
                                            readManager.ReadEntry(accEntry, context.LAuditStorageUnit.StorageUnit);
                                            searching = false;
                                        }
                                    }
                                    // EntryIndex advances even after a successful read, but with
                                    // searching false the loop ends before the next entry is
                                    // fetched.
                                    context.EntryIndex++;
                                }
                                ((TList)context.LEntryList).Clear();

                                AccountsManagerInterfaceUnit.IAccountsManager accountsManager = context.LAuditStorageUnit.AccountsManager;
                                // yearCount is the number of financial years in the imported
                                // account manager, and yearList asks for that many of its latest
                                // years, so it spans all of them.
                                int yearCount = accountsManager.GetFinancialYearList(accountsManager.NewFinancialYearQuery()).GetCount();
                                AccountsManagerInterfaceUnit.IFinancialYearList yearList = accountsManager.GetLastXFinancialYearList(yearCount);
                                TLog.Msg("{6A70A4FB-29D7-4182-A3EB-B4C1CDF30E20}", TLogLevel.llNormal, TLogType.ltInfo, "LAuditStorageUnit.AccountsManager 1");
                                // Each imported year missing from the local list, matched on both
                                // begin and end date, is added locally.
                                for (int yearIndex = 0; yearIndex <= yearCount - 1; yearIndex++)
                                {
                                    Borland.Delphi.TDateTime beginDate = yearList.GetFinancialYear(yearIndex).GetBeginDate();
                                    Borland.Delphi.TDateTime endDate = yearList.GetFinancialYear(yearIndex).GetEndDate();
                                    if (context.LAuditStorageUnit.FinancialYears.IndexOf(beginDate, endDate) == -1)
                                        context.LAuditStorageUnit.FinancialYears.AddFinancialYear(beginDate, endDate);
                                }

                                TLog.Msg("{C23F5F7F-73CC-4712-B8C3-92D1A57E052C}", TLogLevel.llNormal, TLogType.ltInfo, "LAuditStorageUnit.AccountsManager 2");
                                // While local year 0 ends before the last imported year ends, the
                                // last local year is deleted. The loop stops when a delete fails
                                // or changes neither the year count nor year 0's end date.
                                while (context.LAuditStorageUnit.FinancialYears.get_FinancialYears(0).GetEndDate() < yearList.GetFinancialYear(yearCount - 1).GetEndDate())
                                {
                                    // The count and year 0's end date are captured first, so that
                                    // a delete which changes neither ends the loop instead of
                                    // repeating without progress.
                                    int yearsBefore = CompDataUnit.TCompData.GetFinancialYearCount(context.LAuditStorageUnit);
                                    Borland.Delphi.TDateTime endBefore = context.LAuditStorageUnit.FinancialYears.get_FinancialYears(0).GetEndDate();
                                    try
                                    {
                                        context.LAuditStorageUnit.FinancialYears.DeleteLastFinancialYear();
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                    if (CompDataUnit.TCompData.GetFinancialYearCount(context.LAuditStorageUnit) == yearsBefore && context.LAuditStorageUnit.FinancialYears.get_FinancialYears(0).GetEndDate() == endBefore)
                                        break;
                                }

                                TLog.Msg("{150EC30E-9A23-442C-B65C-8E52153BD05E}", TLogLevel.llNormal, TLogType.ltInfo, "LAuditStorageUnit.AccountsManager 3");
                                // Only imported year 0 is checked here. If it is still absent
                                // locally and local year 0 has no end date, local year 0 is
                                // rewritten with the imported dates and the outer loop repeats.
                                // Otherwise the imported year is added.
                                for (int yearIndex = 0; yearIndex <= 0; yearIndex++)
                                {
                                    AccountsManagerInterfaceUnit.IFinancialYear financialYear = yearList.GetFinancialYear(yearIndex);
                                    if (context.LAuditStorageUnit.FinancialYears.IndexOf(financialYear.GetBeginDate(), financialYear.GetEndDate()) == -1)
                                    {
                                        if (yearIndex == 0 && context.LAuditStorageUnit.FinancialYears.get_FinancialYears(0).GetEndDate() == (Borland.Delphi.TDateTime)0)
                                        {
                                            context.LAuditStorageUnit.FinancialYears.ChangeFinancialYear(financialYear.GetBeginDate(), financialYear.GetEndDate(), 0);
                                            repeatAccMan = true;
                                        }
                                        else
                                        {
                                            context.LAuditStorageUnit.FinancialYears.AddFinancialYear(financialYear.GetBeginDate(), financialYear.GetEndDate());
                                        }
                                    }
                                }
                            }
                            // Reaching this point marks the account manager as imported, which
                            // later stamps its import date, the application text and the source
                            // file name.
                            accManImported = true;
                            TLog.Msg("{87C3EEB1-A147-4D6F-A2C0-7AC2DECA369F}", TLogLevel.llNormal, TLogType.ltInfo, "AccMan: True. END");
                        }
                        TLog.Msg("{40C78E12-8CC8-4A1D-9247-E442C4B5CD07}", TLogLevel.llNormal, TLogType.ltInfo, "ImportBokslut - internal AccountManager instead of import SIE: END");
                    }

                    // Row managers are imported whenever they are requested, whichever account
                    // source was chosen above.
                    if (wantRowMan)
                    {
                        TLog.Msg("{DCC0FC19-5614-4DFE-8445-21966B89586B}", TLogLevel.llNormal, TLogType.ltInfo, "RowMan. START");
                        TLog.Msg("{F9463539-EF3A-4B47-87F9-70F2221EB105}", TLogLevel.llNormal, TLogType.ltInfo, "- DENMARK/SWEDEN");
                        // The entries are created before the question is asked, so the list may be
                        // filled even when the user declines. It is cleared afterwards either way.
                        readManager.CreateEntriesWithClass("AccountRowModelManager", typeof(AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry), context.LEntryList, out fileType);
                        fileType = null;
                        TLog.Msg("{F9463539-EF3A-4B47-87F9-70F2221EB105}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("RowMan Assigned LEntryList1: ", BoolToString(context.LEntryList != null)));
                        TLog.Msg("{B9DE0181-C9E3-4C6A-9949-9110C0C90959}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("RowMan Assigned LEntryList1 count: ", SysUtils.IntToStr(((TList)context.LEntryList).Count)));

                        // From the audit side the replacement is automatic. Otherwise the user
                        // must answer Yes to question 1497.
                        if (context.ExecuteFromAudit || TMEPMessages.AskMsg(1497, "Vil du opdatere posttypeinddelingen i Revision med posttypeinddelingen fra Årsafslutning?", TAskMsgBtn.ambBtnYesNo) == TAskMsgResult.amrYes)
                        {
                            searching = true;
                            context.EntryIndex = 0;
                            while (searching && context.EntryIndex < ((TList)context.LEntryList).Count)
                            {
                                AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry rowEntry = CurrentEntry(context) as AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry;
                                if (rowEntry != null)
                                {
                                    TLog.Msg("{AE6BD67B-8ADF-4538-BC94-67B6E094D9F8}", TLogLevel.llNormal, TLogType.ltInfo, "RowMan - TAccountRowModelManagerReadEntry FOUND");
                                    // Unwanted child row managers are pruned from the entry before
                                    // it is read, so they never reach the storage unit.
                                    RemoveUnwantedRowManagers(rowEntry);
                                    readManager.ReadEntry(rowEntry, context.LAuditStorageUnit.StorageUnit);
                                    searching = false;
                                    rowManImported = true;
                                }
                                context.EntryIndex++;
                            }
                        }
                        if (((TList)context.LEntryList).Count > 0)
                            ((TList)context.LEntryList).Clear();

                        // After a row-manager import, the first row manager that carries template
                        // metadata supplies a copy of it to the manager's own TemplateMetaData.
                        // Its description and name are then stored as storage metadata, and the
                        // loop stops at that first match.
                        if (rowManImported && ((TorvaVio.TMEPModelManager)context.LAuditStorageUnit.AccountRowModelManager).ModelsCount > 0)
                        {
                            int modelsCount = ((TorvaVio.TMEPModelManager)context.LAuditStorageUnit.AccountRowModelManager).ModelsCount;
                            for (int rowManIndex = 0; rowManIndex <= modelsCount - 1; rowManIndex++)
                            {
                                TemplateMetadataUnit.TTemplateMetadata metadata = context.LAuditStorageUnit.AccountRowModelManager.get_RowManagers(rowManIndex).TemplateMetaData;
                                if (metadata != null)
                                {
                                    context.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Assign(metadata.CreateCopy());
                                    context.LAuditStorageUnit.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription, context.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Description);
                                    context.LAuditStorageUnit.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName, context.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Name);
                                    TLog.Msg("{B504F64C-3688-483A-8A34-D6F8DF547C57}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat(new string[] {
                                        "RowMan - Set AccountRowModelManager.TemplateMetaData +TemplateMetaData.Description : ",
                                        context.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Description,
                                        " TemplateMetaData.Name: ",
                                        context.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Name,
                                        "Used RowMan: ",
                                        SysUtils.IntToStr(rowManIndex) }));
                                    break;
                                }
                            }
                        }
                        TLog.Msg("{B504F64C-3688-483A-8A34-D6F8DF547C57}", TLogLevel.llNormal, TLogType.ltInfo, "RowMan. END");
                    }

                    // BAS export data is skipped for bureau files even when requested. Otherwise
                    // the first TBasExportReadEntry found is read and marks fund data as imported.
                    if (wantSyncBas && !context.LAuditStorageUnit.IsBureauFile)
                    {
                        TLog.Msg("{38EA0142-B3DA-4841-8A11-D2F76070A294}", TLogLevel.llNormal, TLogType.ltInfo, "SyncBas + not LAuditStorageUnit.IsBureauFile. START");
                        readManager.CreateEntriesWithClass(cBasExport, typeof(TBasExportReadEntry), context.LEntryList, out fileType);
                        fileType = null;
                        searching = true;
                        context.EntryIndex = 0;
                        while (searching && context.EntryIndex < ((TList)context.LEntryList).Count)
                        {
                            TBasExportReadEntry basEntry = CurrentEntry(context) as TBasExportReadEntry;
                            if (basEntry != null)
                            {
                                TLog.Msg("{65868AE7-8B3D-4A8E-8FA6-DFEF7A084ABA}", TLogLevel.llNormal, TLogType.ltInfo, "SyncBas TBasExportReadEntry FOUND");
                                readManager.ReadEntry(basEntry, context.LAuditStorageUnit.StorageUnit);
                                searching = false;
                                fundDataImported = true;
                            }
                            context.EntryIndex++;
                        }
                        TLog.Msg("{CB1B6074-43A0-44EE-80D1-A6D60BE1DA0B}", TLogLevel.llNormal, TLogType.ltInfo, "SyncBas + not LAuditStorageUnit.IsBureauFile. END");
                    }

                    // Each imported part gets its own import-date stamp. The account manager also
                    // records the importing application text.
                    if (rowManImported)
                        CompDataUnit.TCompData.SetClosingAccRowMFileImport_DateOfFileImport(context.LAuditStorageUnit, false);
                    if (accManImported)
                    {
                        CompDataUnit.TCompData.SetClosingAccAccManFileImport_DateOfFileImport(context.LAuditStorageUnit, false);
                        CompDataUnit.TCompData.SetFileImport_ApplicationName(context.LAuditStorageUnit, "Import udført nedenunder: \"Import fra Årsafslutning\"");
                    }
                    if (fundDataImported)
                        CompDataUnit.TCompData.SetClosingAccFundDatFileImport_DateOfFileImport(context.LAuditStorageUnit, false);

                    // When anything was imported, the source file name is recorded: fromFile from
                    // the audit side, otherwise the origin name from GetAccImportFiles.
                    // ExecutedByBK records whether the run came from outside the audit
                    // application.
                    if (rowManImported || accManImported || fundDataImported)
                    {
                        if (context.ExecuteFromAudit)
                            CompDataUnit.TCompData.SetClosingAccFileImport_FileName(context.LAuditStorageUnit, fromFile);
                        else
                            CompDataUnit.TCompData.SetClosingAccFileImport_FileName(context.LAuditStorageUnit, context.TheOriginBKFileName);
                        CompDataUnit.TCompData.SetClosingAccFileImport_ExecutedByBK(context.LAuditStorageUnit, !context.ExecuteFromAudit);
                        // Only an account-manager import from the BKS archive in true-path mode
                        // stores the BKS name and today's date as FileImport data.
                        // GetAccImportFiles reads that stored name back as an SIE candidate on a
                        // later run.
                        if (accManImported && useTrueBkPath && okToImportAccBks)
                        {
                            CompDataUnit.TCompData.SetFileImport_FileName(context.LAuditStorageUnit, bksFileName);
                            CompDataUnit.TCompData.SetFileImport_DateOfFileImport(context.LAuditStorageUnit, Borland.Vcl.Units.DateUtils.Today());
                        }
                        if (rowManImported)
                            AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("TransferAnnualAccount", "RowManIsImported", "", "");
                        if (accManImported)
                            AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("TransferAnnualAccount", "", "AccManIsImported", "");
                    }
                }
                finally
                {
                    // The read manager is closed and the list freed even when an import throws.
                    // The outer finally then pops the cursor.
                    readManager.Close();
                    readManager = null;
                    ((TList)context.LEntryList).Free();
                }
            }
            finally
            {
                ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
            }
            // The early returns inside the try skip this end log.
            TLog.Msg("{A35A09AC-F133-4B06-A5D1-66BB10EFCB3D}", TLogLevel.llNormal, TLogType.ltInfo, "TTransferAnnualAccount.TransferDataFromAnnualAccountProgram END");
        }

        /// <summary>
        /// Decides whether a transfer should run, and returns the storage file name to use in
        /// INFileName. It refuses with warning 790 when an open storage unit's file name differs,
        /// ignoring case, from DoTransferReFile; with a named open file, the default empty
        /// DoTransferReFile therefore always refuses. It also refuses when INFileName already holds
        /// a name. Otherwise it reads the command line and falls back to the Do parameters. It
        /// returns true only with a source file, a storage file name and at least one wanted part,
        /// and clears INFileName on false.
        /// </summary>
        public static bool CheckIfTransfer(AuditStorageUnit.TAuditStorageUnit ActiveStorageUnit, ref string INFileName, string DoTransferFromFile = "", string DoTransferReFile = "", bool DoTransferAccMan = false, bool DoTransferRowMan = false)
        {
            TLog.Msg("{2C8E58E2-0C4A-4228-A664-C6004C672DEE}", TLogLevel.llNormal, TLogType.ltInfo, "TTransferAnnualAccount.CheckIfTransfer - START");
            // The explicit flags are the starting values. A flag that starts true is not re-read
            // from the command line.
            bool wantAccMan = DoTransferAccMan;
            bool wantRowMan = DoTransferRowMan;
            bool wantSyncBas = false;
            string fromFile = "";
            string trueBkPath = "";
            string value;
            bool result;

            if (ActiveStorageUnit != null && !string.IsNullOrEmpty(ActiveStorageUnit.FileName) && SysUtils.AnsiUpperCase(DoTransferReFile) != SysUtils.AnsiUpperCase(ActiveStorageUnit.FileName))
            {
                TLog.Msg("{371358FA-B139-47D6-932B-B2CCF352683C}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat(new string[] { "DoTransferReFile <> ActiveStorageUnit.FileName: ", DoTransferReFile, " and ", ActiveStorageUnit.FileName, " is not the same when transfer from: ", DoTransferFromFile, "  TTransferAnnualAccount.GetAnnualAccountParams" }));
                result = false;
                TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 790, "Overførslen fra Årsafslutning afbrydes. Filen i den angivne sti i Årsafslutning er ikke den samme, som den åbne Revisionsfil. Du må kun have den aktuelle Revisionsfil åben samtidig med overførsel fra Årsafslutning.", "", "");
            }
            else if (!string.IsNullOrEmpty(INFileName))
            {
                // A name already in INFileName returns false without parsing and leaves INFileName
                // as given.
                result = false;
            }
            else
            {
                int paramCount = DelphiSystem.ParamCount();
                for (int index = 1; index <= paramCount; index++)
                {
                    string param = SysUtils.AnsiUpperCase(DelphiSystem.ParamStr(index));
                    if (param.Contains(INFileNameOpt))
                    {
                        // A /BKFILE naming a missing file clears INFileName and any /FROMFILE seen
                        // so far. Unlike in GetAnnualAccountParams there is no warning and parsing
                        // continues, and DoTransferReFile can still fill the name below.
                        INFileName = RemoveQuotes(CopyFrom(param, 8));
                        if (!string.IsNullOrEmpty(INFileName) && !SysUtils.FileExists(INFileName))
                        {
                            fromFile = "";
                            INFileName = "";
                        }
                    }
                    if (param.Contains(Param_BkPath))
                        trueBkPath = RemoveQuotes(CopyFrom(param, 10));
                    if (param.Contains(FromFileOpt))
                        fromFile = RemoveQuotes(CopyFrom(param, 10));
                    if (!wantAccMan && param.Contains(WantAccManOpt))
                    {
                        value = RemoveQuotes(CopyFrom(param, 8));
                        wantAccMan = value == "T";
                    }
                    if (!wantRowMan && param.Contains(WantRowManOpt))
                    {
                        value = RemoveQuotes(CopyFrom(param, 8));
                        wantRowMan = value == "T";
                    }
                    if (param.Contains(WantSyncBASOpt))
                    {
                        // Tries position 10 first and falls back to position 9 when that yields
                        // nothing. Example: /SYNCBAS=T gives T at position 10; /SYNCBAST gives an
                        // empty string at 10 and T at 9. Either way the flag is set.
                        value = RemoveQuotes(CopyFrom(param, 10));
                        if (string.IsNullOrEmpty(value))
                            value = RemoveQuotes(CopyFrom(param, 9));
                        wantSyncBas = value == "T";
                    }
                }

                // An existing /BKPATH wins over /FROMFILE. A missing one is ignored here without
                // clearing anything.
                if (!string.IsNullOrEmpty(trueBkPath) && SysUtils.FileExists(trueBkPath))
                    fromFile = trueBkPath;
                if (string.IsNullOrEmpty(fromFile))
                    fromFile = DoTransferFromFile;
                if (string.IsNullOrEmpty(INFileName))
                    INFileName = DoTransferReFile;

                // Example: with no arguments, both Do file names set and DoTransferAccMan true,
                // the result is true and INFileName equals DoTransferReFile. The source file's
                // existence is not part of this test.
                result = !string.IsNullOrEmpty(fromFile) && !string.IsNullOrEmpty(INFileName) && (wantAccMan || wantRowMan || wantSyncBas);
                if (!result)
                    INFileName = "";
                TLog.Msg("{2C8E58E2-0C4A-4228-A664-C6004C672DEE}", TLogLevel.llNormal, TLogType.ltInfo, "TTransferAnnualAccount.CheckIfTransfer - END");
            }
            return result;
        }

        /// <summary>
        /// Opens ClosingOfBookFile with its own read manager. When the archive is readable (ok,
        /// write-denied or read-only), it reads the first accounts-manager-package entry as a
        /// TStorageReadClosingOfBooks and returns its TempFileName. Any other status, or an archive
        /// without such an entry, yields an empty string, which the caller treats as nothing to
        /// convert. The read manager is closed and the entry list freed in the finally.
        /// </summary>
        public static string ExtractClosingOfBookDB(string ClosingOfBookFile)
        {
            StorageTypes.IReadManager readManager = null;
            TObjectList entries = new TObjectList();
            string result = "";
            try
            {
                readManager = StorageManagerUnit.TStorageManager.GetReadManager(ClosingOfBookFile);
                StorageTypes.TArchiveStatus status = readManager.GetArchiveStatus();
                if (status == StorageTypes.TArchiveStatus.asOk || status == StorageTypes.TArchiveStatus.asWriteDenied || status == StorageTypes.TArchiveStatus.asReadOnly)
                {
                    StorageXmlIndexUnit.IXMLFileType fileType;
                    readManager.CreateEntriesWithClass("accounts-manager-package", typeof(ClosingOfBooksImportUnit.TStorageReadClosingOfBooks), entries, out fileType);
                    if (((TList)entries).Count > 0)
                    {
                        ClosingOfBooksImportUnit.TStorageReadClosingOfBooks closingEntry = (ClosingOfBooksImportUnit.TStorageReadClosingOfBooks)((TList)entries).get_Items(0);
                        // The entry is read with a null storage unit; only its TempFileName is
                        // used afterwards.
                        readManager.ReadEntry(closingEntry, null);
                        result = closingEntry.TempFileName;
                    }
                    else
                    {
                        TLog.Msg("{8D5BB04E-6493-4CEF-B0C7-13E963762BD9}", TLogLevel.llNormal, TLogType.ltInfo, "ExtractClosingOfBookDB: Can not find the dtabase in Closingofbooks");
                    }
                }
                else
                {
                    TLog.Msg("{362701E1-2D48-4C2F-87D9-347AEED14CF5}", TLogLevel.llNormal, TLogType.ltInfo, "ExtractClosingOfBookDB: Can not read the Closingofbook file");
                }
            }
            finally
            {
                readManager.Close();
                ((TList)entries).Free();
            }
            return result;
        }

        /// <summary>
        /// Resolves the BKS archive and the SIE-reader source from IncomingBKS_FileName; names that
        /// cannot be found stay empty, and the caller reports a missing BKS file. baseName is the
        /// file name minus its last three characters, so C:\X\ACME.BKS gives ACME. and the
        /// candidates ACME.00A, ACME.SE and ACME.BKS in the import path. In true-path mode an
        /// existing incoming file becomes both the BKS and the SIE name. Otherwise the SIE name is
        /// the first existing file among the stored FileImport name and then the three import-path
        /// candidates.
        /// </summary>
        private static void GetAccImportFiles(TransferContext context, string IncomingBKS_FileName, bool aUseTrue_BkPath, ref string BKS_FileName, ref string SIE_FileName)
        {
            BKS_FileName = "";
            SIE_FileName = "";
            string baseName = SysUtils.ExtractFileName(IncomingBKS_FileName);
            // Names of three characters or fewer give an empty baseName, so the candidates become
            // bare extensions in the import path.
            baseName = baseName != null && baseName.Length > 3 ? baseName.Substring(0, baseName.Length - 3) : "";
            // The origin name defaults to baseName plus BKS, without a directory, and true-path
            // mode replaces it with the full incoming path below. From the audit side only that
            // true-path branch sets it.
            if (!context.ExecuteFromAudit)
                context.TheOriginBKFileName = string.Concat(baseName, "BKS");
            TLog.Msg("{9BF38FC2-4AB2-41A6-B0C7-5E9E8026727C}", TLogLevel.llNormal, TLogType.ltInfo, "START to find a file to use- TTransferAnnualAccount GetAccImportFile");

            if (aUseTrue_BkPath)
            {
                if (SysUtils.FileExists(IncomingBKS_FileName))
                {
                    BKS_FileName = IncomingBKS_FileName;
                    context.TheOriginBKFileName = IncomingBKS_FileName;
                    TLog.Msg("{04EEF971-704C-4C34-A6F5-41AE31EEDAFF}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("1 File name result, BKS_FileName: ", BKS_FileName, " - TTransferAnnualAccount GetAccImportFile"));
                }
                else
                {
                    // A missing incoming file turns true-path mode off locally, so the SIE name
                    // can only come from the later candidates.
                    aUseTrue_BkPath = false;
                }
            }

            // Only reached with BKS still empty outside true-path mode. It clears the local flag,
            // so the next check does not reuse the BKS name as the SIE source.
            if (string.IsNullOrEmpty(BKS_FileName) && SysUtils.FileExists(IncomingBKS_FileName))
            {
                BKS_FileName = IncomingBKS_FileName;
                TLog.Msg("{929E31DD-4506-4F1E-8C45-827C6FEEF6FF}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("2 File name result, BKS_FileName: ", BKS_FileName, " - TTransferAnnualAccount GetAccImportFile"));
                aUseTrue_BkPath = false;
            }

            if (string.IsNullOrEmpty(SIE_FileName) && !string.IsNullOrEmpty(BKS_FileName) && aUseTrue_BkPath)
            {
                SIE_FileName = BKS_FileName;
                TLog.Msg("{4923A6B2-D471-4EFB-9E56-D8DE66A3EA22}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("3 File name result, SIE_FileName: ", SIE_FileName, " - TTransferAnnualAccount GetAccImportFile"));
            }

            // The stored FileImport name, written after an earlier true-path account-manager
            // import, is tried before the import-path candidates.
            if (string.IsNullOrEmpty(SIE_FileName) && SysUtils.FileExists(CompDataUnit.TCompData.GetFileImport_FileName(context.LAuditStorageUnit)))
            {
                SIE_FileName = CompDataUnit.TCompData.GetFileImport_FileName(context.LAuditStorageUnit);
                TLog.Msg("{6930D2D6-A0F3-4D0F-AAA3-54B9EA8BCE18}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("4 File name result, SIE_FileName: ", SIE_FileName, " - TTransferAnnualAccount GetAccImportFile"));
            }

            // GetBokslutImportPath(true) is joined to baseName without adding a separator between
            // them.
            if (string.IsNullOrEmpty(SIE_FileName) && SysUtils.FileExists(string.Concat(RePaths.Units.RePaths.GetBokslutImportPath(true), baseName, "00A")))
            {
                SIE_FileName = string.Concat(RePaths.Units.RePaths.GetBokslutImportPath(true), baseName, "00A");
                TLog.Msg("{69D1C50D-9695-4006-93A3-B16E749D9440}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("5 File name result, SIE_FileName: ", SIE_FileName, " - TTransferAnnualAccount GetAccImportFile"));
            }

            if (string.IsNullOrEmpty(SIE_FileName) && SysUtils.FileExists(string.Concat(RePaths.Units.RePaths.GetBokslutImportPath(true), baseName, "SE")))
            {
                SIE_FileName = string.Concat(RePaths.Units.RePaths.GetBokslutImportPath(true), baseName, "SE");
                TLog.Msg("{1CCBC303-74B9-4616-B728-300EC6557323}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("6 File name result, SIE_FileName: ", SIE_FileName, " - TTransferAnnualAccount GetAccImportFile"));
            }

            if (string.IsNullOrEmpty(SIE_FileName) && SysUtils.FileExists(string.Concat(RePaths.Units.RePaths.GetBokslutImportPath(true), baseName, "BKS")))
            {
                SIE_FileName = string.Concat(RePaths.Units.RePaths.GetBokslutImportPath(true), baseName, "BKS");
                TLog.Msg("{5D8A8F2B-2493-46B1-9EB9-FC1FAC40BCB1}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("7 File name result, SIE_FileName: ", SIE_FileName, " - TTransferAnnualAccount GetAccImportFile"));
            }

            TLog.Msg("{2E880B59-3054-4340-A3FE-C646ABC9BC41}", TLogLevel.llNormal, TLogType.ltInfo, "END of looking for a file to use - TTransferAnnualAccount GetAccImportFile");
        }

        /// <summary>
        /// Opens DBFile for reading while denying other writers, and loads the storage unit's
        /// account manager from it; the stream is freed even when reading throws. The GUID in the
        /// log lines comes from the context's current entry, so EntryIndex must still point at the
        /// accounts entry that triggered the conversion.
        /// </summary>
        private static bool ReadAccountsManagerFromDB(TransferContext context, string DBFile)
        {
            TFileStream stream = new TFileStream(DBFile, (ushort)(SysUtils.fmOpenRead | SysUtils.fmShareDenyWrite));
            AccountsManagerUnit.TAMStorageReadEntry accEntry = (AccountsManagerUnit.TAMStorageReadEntry)CurrentEntry(context);
            if (stream == null)
                TLog.Msg("{4CA89FCC-9960-41C4-B0AF-78DCEC70FE03}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("SQLite convert ERROR 2GUID:  ", accEntry.GUID_DB));
            try
            {
                context.LAuditStorageUnit.AccountsManager.ReadFromStream(stream);
                TLog.Msg("{E2BF295A-943A-4FB0-93FD-30DF66DDA8B8}", TLogLevel.llNormal, TLogType.ltInfo, string.Concat("SQLite convert ENDGUID:  ", accEntry.GUID_DB));
            }
            finally
            {
                ((TStream)stream).Free();
            }
            return false;
        }

        /// <summary>
        /// Prunes the child entries of a row-manager read entry before it is read. Children that
        /// are not TDataRowManager.TReadEntry, and children whose Id contains Consolidate (ignoring
        /// case), are deleted. The index advances only past kept children, because a delete shifts
        /// the next child into the same slot. Example: for children A, ConsolidateX, B, index 0
        /// keeps A, index 1 deletes ConsolidateX, index 1 then holds B and keeps it, and the loop
        /// ends at 2.
        /// </summary>
        private static void RemoveUnwantedRowManagers(AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry entry)
        {
            StorageTypes.TStorageReadEntry storageEntry = entry;
            int index = 0;
            while (index < storageEntry.ChildCount)
            {
                bool remove = false;
                AccountRows.TDataRowManager.TReadEntry rowEntry = storageEntry.get_ChildEntries(index) as AccountRows.TDataRowManager.TReadEntry;
                if (rowEntry == null)
                    remove = true;
                else if (Borland.Vcl.Units.StrUtils.ContainsText(rowEntry.Id, "Consolidate"))
                    remove = true;

                if (remove)
                    storageEntry.DeleteChildEntry(index);
                else
                    index++;
            }
        }
    }
}
