/*
 * Declares the operations callers run on one accounts database: opening, closing, switching,
 * cloning and repairing it, and reading and writing its financial years, periods, journals,
 * journal entries, ledger entries, accounts and balances. Reads mostly follow one order: get a
 * query from a New...Query method, set its conditions, then pass it to the matching Get...List
 * method. New... methods build the objects that the matching AddOrModify... methods take. Work
 * that needs the database connection itself is passed as a TCallDB delegate to ExecuteDelegate, as
 * the account list and ledger entry frames do.
 */
using Borland.Delphi;

namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The accounts manager: financial years, journals, journal entries, ledger entries and accounts of one accounts database (002's TAccountsManager implements it).
    /// </summary>
    public interface IAccountsManager
    {
        void CloseDB();
        AMConstantsUnit.TAMDbType GetDbType();
        void Init(string AFileName, bool ACreateDb, uint ALocaleId, AMConstantsUnit.TAMDbType aDBType, string AExtendedDbDescriptionFile = "", bool ResetDbInProgress = false);
        /// <summary>
        /// The frames in this program pass null as aData and ignore the returned object; the ledger
        /// entry frame reads its sums from its helper after the call.
        /// </summary>
        object ExecuteDelegate(AccountsDbUnit.TCallDB aProc, object aData);
        string GetDatabaseFilename();
        bool SwitchAMDatabase(string DatabasePath, bool DeleteDbAfterSwitch);
        IAccountsManager CreateNewAMCloneSettings(string AFileName, bool ACreateDb);
        IRepairDbResult RepairAMDatabase();
        /// <summary>
        /// Each EnterCriticalSection call needs a matching LeaveCriticalSection, or other callers
        /// waiting to enter stay blocked.
        /// </summary>
        void EnterCriticalSection();
        void LeaveCriticalSection();
        void StopObservers();
        void StartObservers();
        /// <summary>Replaces the accounts database by the one in the stream (a stored copy of a database).</summary>
        void ReadFromStream(Borland.Vcl.TStream Stream);
        bool PreviousYearBalancesChanged(string PreviousYearDb, [TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate);
        bool FinancialYearContainsAccountsInfo([TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate);
        IFinancialYear NewFinancialYear([TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate);
        void DeleteFinancialYear(IFinancialYear AFinancialYear);
        IFinancialYearQuery NewFinancialYearQuery();
        IFinancialYearList GetFinancialYearList(IFinancialYearQuery Query);
        /// <summary>
        /// TAMUIUtilities first asks for its own count of years plus NumberOfYears, to search the
        /// years already held. It asks again for NumberOfYears after adding the missing ones.
        /// </summary>
        IFinancialYearList GetLastXFinancialYearList(int NumberOfYears);
        IPeriodQuery NewPeriodQuery();
        IPeriodList GetPeriodList(IPeriodQuery APeriodQuery);
        IJournal NewJournal(string AJournalId);
        void AddOrModifyJournal(IJournal AJournal);
        IJournalQuery NewJournalQuery();
        IJournalList GetJournalList(IJournalQuery Query);
        IJournalEntry NewJournalEntry();
        void AddOrModifyJournalEntry(IJournalEntry AJournalEntry);
        void DeleteJournalEntry(IJournalEntry AJournalEntry);
        /// <summary>
        /// These overloads name the entry by journal id, journal entry id and financial year unique
        /// id instead of passing the entry object. GetJournalEntry takes the same key.
        /// </summary>
        void DeleteJournalEntry(string AJournalId, string AJournalEntryId, int AFinancialYearUniqueId);
        void CancelJournalEntry(IJournalEntry AJournalEntry);
        void CancelJournalEntry(string AJournalId, string AJournalEntryId, int AFinancialYearUniqueId);
        IJournalEntry GetJournalEntry(string AJournalId, string AJournalEntryId, int AFinancialYearUniqueId);
        IJournalEntryQuery NewJournalEntryQuery();
        IJournalEntryList GetJournalEntryList(IJournalEntryQuery AJournalEntryQuery);
        bool AnyJournalEntriesExist();
        bool AnyJournalEntriesExist(int AFinancialYearUniqueId);
        int AddJournalEntryOriginIfNotExistsGetUniqueId(string AApplicationId, string ADescription = "");
        IJournalEntryOriginQuery NewJournalEntryOriginQuery();
        IJournalEntryOriginList GetJournalEntryOriginList(IJournalEntryOriginQuery Query);
        ILedgerEntry NewLedgerEntry(IJournalEntry AJournalEntry);
        void AddOrModifyLedgerEntry(ILedgerEntry ALedgerEntry, int PeriodUniqueId = -1);
        void DeleteLedgerEntry(ILedgerEntry ALedgerEntry);
        ILedgerEntryQuery NewLedgerEntryQuery();
        ILedgerEntryList GetLedgerEntryList(ILedgerEntryQuery ALedgerEntryQuery);
        bool AnyUnknownLedgerEntriesBalancesExist(int AFinancialYearUniqueId);
        IAccount NewAccount();
        IAccountQuery NewAccountQuery();
        void AddOrModifyAccount(IAccount AAccount);
        IAccount GetAccount(string AAccountId);
        IAccountList GetAccountList(IAccountQuery AAccountQuery);
        bool AccountIdIsValid(string AAccountId);
        IBalanceQuery NewBalanceQuery();
        void AddOrModifyBalance(IBalance Balance);
        IBalanceList GetBalanceList(IBalanceQuery Query);
        /// <summary>
        /// Same lookup as IAccount.GetFinancialYearBalance, keyed here by the account's unique id
        /// as well.
        /// </summary>
        IBalance GetFinancialYearBalance(int AAccountUniqueId, int AFinancialYearUniqueId);

        // 003's text import
        bool AnyBalancesExist(int AFinancialYearUniqueId, bool IncludeOpeningBalance = true);
        bool AccountIdHasValidLength(string AAccountId);
        /// <summary>
        /// TAMUIUtilities passes years built by NewFinancialYear here, one for each storage-unit
        /// year whose begin and end dates match no year the accounts manager returned.
        /// </summary>
        void AddOrModifyFinancialYear(IFinancialYear AFinancialYear);
    }
}
