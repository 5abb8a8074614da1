namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The accounts manager: financial years, journals, journal entries, ledger entries and accounts of one accounts database (002's TAccountsManager implements it).
    /// </summary>
    public interface IAccountsManager
    {
        IFinancialYearQuery NewFinancialYearQuery();
        IFinancialYearList GetFinancialYearList(IFinancialYearQuery Query);
        IFinancialYearList GetLastXFinancialYearList(int NumberOfYears);
        IJournal NewJournal(string AJournalId);
        void AddOrModifyJournal(IJournal AJournal);
        IJournalQuery NewJournalQuery();
        IJournalList GetJournalList(IJournalQuery Query);
        IJournalEntry NewJournalEntry();
        void AddOrModifyJournalEntry(IJournalEntry AJournalEntry);
        void DeleteJournalEntry(IJournalEntry AJournalEntry);
        void CancelJournalEntry(IJournalEntry AJournalEntry);
        IJournalEntryQuery NewJournalEntryQuery();
        IJournalEntryList GetJournalEntryList(IJournalEntryQuery AJournalEntryQuery);
        int AddJournalEntryOriginIfNotExistsGetUniqueId(string AApplicationId, string ADescription = "");
        ILedgerEntry NewLedgerEntry(IJournalEntry AJournalEntry);
        void AddOrModifyLedgerEntry(ILedgerEntry ALedgerEntry, int PeriodUniqueId = -1);
        void DeleteLedgerEntry(ILedgerEntry ALedgerEntry);
        ILedgerEntryQuery NewLedgerEntryQuery();
        ILedgerEntryList GetLedgerEntryList(ILedgerEntryQuery ALedgerEntryQuery);
        IAccount NewAccount();
        IAccountQuery NewAccountQuery();
        void AddOrModifyAccount(IAccount AAccount);
        IAccount GetAccount(string AAccountId);
        IAccountList GetAccountList(IAccountQuery AAccountQuery);
    }
}
