/*
 * Adapts TAccountListReport.GetNextLedgerEntry_ to a (database, data) call shape and keeps the
 * journal and journal entry that the report hands back in public fields, where the caller reads
 * them after each call.
 */
namespace AccountListReportUnit {
    using AccountsDbUnit;
    using AccountsManagerInterfaceUnit;
    using AccountsManagerUnit;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;


    internal class TGetNextLedgerEntryHelper {
        public AccountListReportUnit.TAccountListReport AccountListReport;
        
        public AccountsManagerInterfaceUnit.IJournal Journal;
        
        public AccountsManagerInterfaceUnit.IJournalEntry JournalEntry;
        
        public TGetNextLedgerEntryHelper(AccountListReportUnit.TAccountListReport aAccountListReport) {
            AccountListReport = aAccountListReport;
        }
        
        /// <summary>
        /// DB and Data are ignored; each call overwrites Journal and JournalEntry with the report's
        /// latest out values, so read them before calling again.
        /// </summary>
        public object GetNextLedgerEntry(AccountsDbUnit.TAccountsDatabase DB, object Data) {
            object Result = AccountListReport.GetNextLedgerEntry_(out Journal, out JournalEntry);
            return Result;
        }
    }
}
