/*
 * An in-memory IAccountsManager for the tests, with four public lists holding accounts, financial
 * years, balances and periods. Ids for both accounts and years come from the single NextId
 * counter. Adding an account creates an empty balance for each existing year, and adding a year
 * creates one for each account, so there is one balance per account and year pair. Query objects
 * only record filters in their setters. The Get...List methods cast the query back to the concrete
 * type, so only queries made by this class's New... methods work. Accounts and balances are handed
 * out as copies and reach the store again only through AddOrModifyAccount or AddOrModifyBalance,
 * while years and periods are handed out as the stored objects.
 */
using System;
using System.Collections.Generic;
using AccountsManagerInterfaceUnit;
using Borland.Delphi;
using TorvaVio;

namespace AuditApp.Tests
{
    /// <summary>
    /// A test accounts manager held in memory: accounts,
    /// financial years and one balance per account and year, as the text import and the account graph read and write them;
    /// database calls (ExecuteDelegate) run on Db. Other members are not used by the tests and refuse.
    /// </summary>
    public class InMemoryAccountsManager : TMEPModelManager, IAccountsManager
    {
        /// <summary>
        /// Id is -1 while the year is not yet stored; AddOrModifyFinancialYear replaces it with an
        /// id from NextId.
        /// </summary>
        public class Year : IFinancialYear
        {
            public int Id; public TDateTime Begin, End;
            public int GetUniqueId() { return Id; }
            public TDateTime GetBeginDate() { return Begin; }
            public TDateTime GetEndDate() { return End; }
            public int UniqueId { get { return Id; } }
            public TDateTime BeginDate { get { return Begin; } set { Begin = value; } }
            public TDateTime EndDate { get { return End; } set { End = value; } }
        }

        /// <summary>
        /// Periods are never created by the manager; tests fill the Periods list directly, and
        /// GetPeriodList returns the stored objects.
        /// </summary>
        public class Period : IPeriod
        {
            public int Id, YearId, Number; public TDateTime Begin, End;
            public int UniqueId { get { return Id; } }
            public int FinancialYearUniqueId { get { return YearId; } }
            public int PeriodNumber { get { return Number; } }
            public int GetPeriodNumber() { return Number; }
            public TDateTime GetBeginDate() { return Begin; }
            public TDateTime GetEndDate() { return End; }
        }

        /// <summary>
        /// Id -1 means no filter. Only SetPeriodUniqueId affects GetPeriodList; the date setters
        /// throw and the other setters are ignored.
        /// </summary>
        class PeriodQuery : IPeriodQuery
        {
            public int Id = -1;
            public int FinancialYearUniqueId { get; set; }
            public TPeriodSortOrder SortOrder { get; set; }
            public void SetBeginDateUpTo(TDateTime Value) { throw new NotSupportedException(); }
            public void SetEndDateAsFrom(TDateTime Value) { throw new NotSupportedException(); }
            public void SetSortOrder(TPeriodSortOrder Value) { SortOrder = Value; }
            public void SetSortDirection(TSortDirection Value) { }
            public void SetAccountIdAsFrom(string Value) { }
            public void SetAccountIdUpTo(string Value) { }
            public void SetIncludeSubAccountsInInterval(bool Value) { }
            public void SetAccountGroupId(string Value) { }
            public void SetPeriodUniqueId(int Value) { Id = Value; }
        }

        class PeriodList : IPeriodList
        {
            public readonly List<IPeriod> Items = new List<IPeriod>();
            public int Count { get { return Items.Count; } }
            public IPeriod this[int Index] { get { return Items[Index]; } }
            public IPeriod GetPeriodByDate(TDateTime ADate) { throw new NotSupportedException(); }
            public int GetCount() { return Items.Count; }
            public IPeriod GetPeriod(int Index) { return Items[Index]; }
        }

        /// <summary>
        /// A balance for one account and one financial year, matched by AccountId and YearId. It
        /// has no periods (count 0) and its period indexer throws. Copy is a shallow clone; since
        /// the fields are ints and Currency values, the copy changes independently of the original.
        /// </summary>
        public class Balance : IBalance
        {
            public int AccountId, YearId;
            public Currency Opening, Closing, Debit, Credit;
            public Currency UnknownLedgerEntries { get { return 0; } }
            public Currency GetUnknownLedgerEntries() { return 0; }
            public Currency GetClosing() { return Closing; }
            public Currency GetOpening() { return Opening; }
            public void SetClosing(Currency Value) { Closing = Value; }
            public Currency GetLedgerEntriesDebit() { return Debit; }
            public Currency GetLedgerEntriesCredit() { return Credit; }
            public IPeriodBalance GetPeriod(int Index) { throw new NotSupportedException(); }
            public int GetPeriodCount() { return 0; }
            public int GetAccountUniqueId() { return AccountId; }
            public void SetOpening(Currency Value) { Opening = Value; }
            int IBalance.FinancialYearUniqueId { get { return YearId; } }
            Currency IBalance.Opening { get { return Opening; } }
            Currency IBalance.Closing { get { return Closing; } }
            Currency IBalance.LedgerEntriesDebit { get { return Debit; } }
            Currency IBalance.LedgerEntriesCredit { get { return Credit; } }
            int IBalance.NumberOfPeriods { get { return 0; } }
            IPeriodBalance IBalance.this[int Index] { get { throw new NotSupportedException(); } }
            public Balance Copy() { return (Balance)MemberwiseClone(); }
        }

        /// <summary>
        /// Id is -1 until AddOrModifyAccount stores a copy with a new id. The balance getters on an
        /// account throw, so balances are read through GetBalanceList instead.
        /// </summary>
        public class Account : IAccount
        {
            public int Id = -1; public string Name = ""; public TAccountType Type;
            public int GetUniqueId() { return Id; }
            public string AccountId { get; set; }
            public void SetAccountName(string Value) { Name = Value; }
            public int UniqueId { get { return Id; } }
            public IBalance this[int FinancialYearUniqueId] { get { throw new NotSupportedException(); } }
            public IBalance GetPeriodBalance(int PeriodUniqueId) { throw new NotSupportedException(); }
            public IBalance GetFinancialYearBalance(int FinancialYearUniqueId) { throw new NotSupportedException(); }
            public string GetAccountName() { return Name; }
            public TAccountType GetAccountType() { return Type; }
            public string AccountName { get { return Name; } }
            public TAccountType AccountType { get { return Type; } }
            public void SetAccountType(TAccountType Value) { Type = Value; }
            public Account Copy() { return (Account)MemberwiseClone(); }
        }

        class AccountList : IAccountList
        {
            public readonly List<IAccount> Items = new List<IAccount>();
            public IAccount GetAccount(int Index) { return Items[Index]; }
            public int Count { get { return Items.Count; } }
            public IAccount this[int Index] { get { return Items[Index]; } }
            public int GetCount() { return Items.Count; }
        }

        /// <summary>
        /// UniqueId -1 and Id null each mean no filter on that field. When both are set, an account
        /// must match both to be listed.
        /// </summary>
        class AccountQuery : IAccountQuery
        {
            public int UniqueId = -1; public string Id;
            public void SetAccountUniqueId(int Value) { UniqueId = Value; }
            public void SetAccountId(string Value) { Id = Value; }
            public void SetFinancialYearUniqueId(int Value) { }
            public void SetSortOrder(TAccountSortOrder Value) { }
            public void SetSortDirection(TSortDirection Value) { }
            public void SetAccountIdAsFrom(string Value) { }
            public void SetAccountIdUpTo(string Value) { }
            public void SetIncludeSubAccountsInInterval(bool Value) { }
            public void SetAccountGroupId(string Value) { }
            public IFinancialYearList FinancialYearList { get; set; }
            public IPeriodList PeriodList { get; set; }
        }

        class YearList : IFinancialYearList
        {
            public readonly List<IFinancialYear> Items = new List<IFinancialYear>();
            public int GetCount() { return Items.Count; }
            public IFinancialYear GetFinancialYear(int Index) { return Items[Index]; }
            public int Count { get { return Items.Count; } }
            public IFinancialYear this[int Index] { get { return Items[Index]; } }
        }

        /// <summary>
        /// GetFinancialYearList filters only on Id, with -1 meaning every year; the dates are
        /// stored but not used for filtering.
        /// </summary>
        class YearQuery : IFinancialYearQuery
        {
            public void SetSortOrder(TFinancialYearSortOrder Value) { }
            public void SetSortDirection(TSortDirection Value) { }
            public int Id = -1;
            public void SetFinancialYearUniqueId(int Value) { Id = Value; }
            public void SetBeginDate(TDateTime Value) { BeginDate = Value; }
            public void SetEndDate(TDateTime Value) { EndDate = Value; }
            public TDateTime BeginDate { get; set; }
            public TDateTime EndDate { get; set; }
            public TDateTime BeginDateAsFrom { get; set; }
            public TDateTime EndDateUpTo { get; set; }
            public int XFinancialYears { get; set; }
            public TDateTime XFYLastYearBeginDate { get; set; }
            public TDateTime XFYLastYearEndDate { get; set; }
        }

        /// <summary>
        /// Account -1 means balances of every account. The financial year is always compared, so a
        /// query whose year was never set filters on year 0.
        /// </summary>
        class BalanceQuery : IBalanceQuery
        {
            int FYear;
            public int Account = -1;
            public void SetAccountUniqueId(int Value) { Account = Value; }
            public void SetPeriodUniqueId(int Value) { throw new NotSupportedException(); }
            public int AccountUniqueId { get; set; }
            public IPeriodList PeriodList { get; set; }
            public int GetFinancialYearUniqueId() { return FYear; }
            public void SetFinancialYearUniqueId(int Value) { FYear = Value; }
            public int FinancialYearUniqueId { get { return FYear; } set { FYear = value; } }
        }

        class BalanceList : IBalanceList
        {
            public readonly List<Balance> Items = new List<Balance>();
            public int Count { get { return Items.Count; } }
            public IBalance this[int Index] { get { return Items[Index]; } }
            public int GetCount() { return Items.Count; }
            public IBalance GetBalance(int Index) { return Items[Index]; }
            /// <summary>
            /// Returns null when no balance of that account and year is in this list.
            /// </summary>
            public IBalance GetFinancialYearBalance(int AAccountUniqueId, int AFinancialYearUniqueId)
            {
                return Items.Find(B => B.AccountId == AAccountUniqueId && B.YearId == AFinancialYearUniqueId);
            }
        }

        /// <summary>
        /// The four stores are public, so tests can seed and inspect them directly; Years is kept
        /// newest first by AddOrModifyFinancialYear.
        /// </summary>
        public readonly List<Account> Accounts = new List<Account>();
        public readonly List<Year> Years = new List<Year>();
        public readonly List<Balance> Balances = new List<Balance>();
        public readonly List<Period> Periods = new List<Period>();
        /// <summary>
        /// StopObservers adds one and StartObservers subtracts one, so balanced nested calls bring
        /// the counter back to 0, which a test can check.
        /// </summary>
        public int ObserversStopped;
        /// <summary>
        /// Db is passed to each ExecuteDelegate call, so a test that triggers database calls must
        /// set it first.
        /// </summary>
        public AccountsDbUnit.TAccountsDatabase Db;
        /// <summary>
        /// One counter serves both accounts and years, starting at 1, so no account id equals a
        /// year id and none is below 1.
        /// </summary>
        int NextId = 1;

        /// <summary>
        /// Returns the stored account itself, not a copy, or null when no account has that
        /// AccountId.
        /// </summary>
        public Account FindAccount(string AccountId) { return Accounts.Find(A => A.AccountId == AccountId); }

        /// <summary>
        /// YearIndex indexes Years, which is sorted newest first, so 0 is the latest year. A
        /// missing account throws NullReferenceException inside the lookup, and so does a missing
        /// balance.
        /// </summary>
        public Currency ClosingOf(string AccountId, int YearIndex)
        {
            Year Y = Years[YearIndex];
            return Balances.Find(B => B.AccountId == FindAccount(AccountId).Id && B.YearId == Y.Id).Closing;
        }

        // What the text import uses
        public void StopObservers() { ObserversStopped++; }
        public void StartObservers() { ObserversStopped--; }
        public void ReadFromStream(Borland.Vcl.TStream Stream) { throw new NotSupportedException(); }
        /// <summary>
        /// The year gets Id -1 so that AddOrModifyFinancialYear treats it as new.
        /// </summary>
        public IFinancialYear NewFinancialYear(TDateTime ABeginDate, TDateTime AEndDate) { return new Year { Id = -1, Begin = ABeginDate, End = AEndDate }; }
        public void AddOrModifyFinancialYear(IFinancialYear AFinancialYear)
        {
            Year Y = (Year)AFinancialYear;
            // A year that already has an id is left as it is, so a stored year's dates are not
            // changed through this method.
            if (Y.Id >= 0)
                return;
            Y.Id = NextId++;
            Years.Add(Y);
            // Begin dates are compared as doubles in reverse, giving newest first; for years
            // beginning in 2023 and 2024, the 2024 year ends up at index 0.
            Years.Sort((A, B) => ((double)B.Begin).CompareTo((double)A.Begin));
            foreach (Account A in Accounts)
                Balances.Add(new Balance { AccountId = A.Id, YearId = Y.Id });
        }
        /// <summary>
        /// Takes the first NumberOfYears entries of the newest-first list. A count above
        /// Years.Count gives every year, and zero or less gives an empty list.
        /// </summary>
        public IFinancialYearList GetLastXFinancialYearList(int NumberOfYears)
        {
            YearList L = new YearList();
            for (int I = 0; I < NumberOfYears && I < Years.Count; I++)
                L.Items.Add(Years[I]);
            return L;
        }
        public IAccount NewAccount() { return new Account(); }
        public IAccountQuery NewAccountQuery() { return new AccountQuery(); }
        public void AddOrModifyAccount(IAccount AAccount)
        {
            // The store keeps a copy, and a new id is set on that copy only.
            Account A = ((Account)AAccount).Copy();
            if (A.Id < 0)
            {
                A.Id = NextId++;
                foreach (Year Y in Years)
                    Balances.Add(new Balance { AccountId = A.Id, YearId = Y.Id });
            }
            // Removing by id and then adding replaces an existing account, moving it to the end of
            // the list.
            Accounts.RemoveAll(X => X.Id == A.Id);
            Accounts.Add(A);
        }
        /// <summary>
        /// Hands out a copy, so edits reach the store only when passed to AddOrModifyAccount.
        /// </summary>
        public IAccount GetAccount(string AAccountId) { Account A = FindAccount(AAccountId); return A == null ? null : A.Copy(); }
        public IAccountList GetAccountList(IAccountQuery AAccountQuery)
        {
            AccountList L = new AccountList();
            AccountQuery Q = (AccountQuery)AAccountQuery;
            foreach (Account A in Accounts)
                if ((Q.UniqueId < 0 || A.Id == Q.UniqueId) && (Q.Id == null || A.AccountId == Q.Id))
                    L.Items.Add(A.Copy());
            return L;
        }
        /// <summary>
        /// Valid means the id, after trimming, is non-empty and starts with a digit: " 12" passes,
        /// while "A1", "" and null fail.
        /// </summary>
        public bool AccountIdIsValid(string AAccountId) { return !string.IsNullOrEmpty(AAccountId) && AAccountId.Trim().Length > 0 && char.IsDigit(AAccountId.Trim()[0]); }
        /// <summary>
        /// Null fails; otherwise the trimmed id may be at most 10 characters long.
        /// </summary>
        public bool AccountIdHasValidLength(string AAccountId) { return AAccountId != null && AAccountId.Trim().Length <= 10; }
        /// <summary>
        /// True when any balance of that year has a non-zero Closing; Opening is not looked at.
        /// </summary>
        public bool AnyBalancesExist(int AFinancialYearUniqueId, bool IncludeOpeningBalance) { return Balances.Exists(B => B.YearId == AFinancialYearUniqueId && (decimal)B.Closing != 0); }
        public IBalanceQuery NewBalanceQuery() { return new BalanceQuery(); }
        /// <summary>
        /// Returns copies, so changing a returned balance changes nothing in the store until it is
        /// passed to AddOrModifyBalance.
        /// </summary>
        public IBalanceList GetBalanceList(IBalanceQuery Query)
        {
            BalanceList L = new BalanceList();
            foreach (Balance B in Balances)
                if (B.YearId == Query.GetFinancialYearUniqueId() && (((BalanceQuery)Query).Account < 0 || B.AccountId == ((BalanceQuery)Query).Account))
                    L.Items.Add(B.Copy());
            return L;
        }
        /// <summary>
        /// Only Closing is written back, onto the stored balance with the same account and year. If
        /// no such pair exists, Find returns null and the assignment throws.
        /// </summary>
        public void AddOrModifyBalance(IBalance Balance)
        {
            Balance B = (Balance)Balance;
            Balances.Find(X => X.AccountId == B.AccountId && X.YearId == B.YearId).Closing = B.Closing;
        }

        // Not used by the tests
        public void CloseDB() { throw new NotSupportedException(); }
        public AMConstantsUnit.TAMDbType GetDbType() { throw new NotSupportedException(); }
        public void Init(string AFileName, bool ACreateDb, uint ALocaleId, AMConstantsUnit.TAMDbType aDBType, string AExtendedDbDescriptionFile, bool ResetDbInProgress) { throw new NotSupportedException(); }
        /// <summary>
        /// Runs the delegate at once with Db and returns its result.
        /// </summary>
        public object ExecuteDelegate(AccountsDbUnit.TCallDB aProc, object aData) { return aProc(Db, aData); }
        public string GetDatabaseFilename() { throw new NotSupportedException(); }
        public bool SwitchAMDatabase(string DatabasePath, bool DeleteDbAfterSwitch) { throw new NotSupportedException(); }
        public IAccountsManager CreateNewAMCloneSettings(string AFileName, bool ACreateDb) { throw new NotSupportedException(); }
        public IRepairDbResult RepairAMDatabase() { throw new NotSupportedException(); }
        public void EnterCriticalSection() { throw new NotSupportedException(); }
        public void LeaveCriticalSection() { throw new NotSupportedException(); }
        public bool PreviousYearBalancesChanged(string PreviousYearDb, TDateTime ABeginDate, TDateTime AEndDate) { throw new NotSupportedException(); }
        public bool FinancialYearContainsAccountsInfo(TDateTime ABeginDate, TDateTime AEndDate) { throw new NotSupportedException(); }
        public void DeleteFinancialYear(IFinancialYear AFinancialYear) { throw new NotSupportedException(); }
        public IFinancialYearQuery NewFinancialYearQuery() { return new YearQuery(); }
        public IFinancialYearList GetFinancialYearList(IFinancialYearQuery Query)
        {
            YearList L = new YearList();
            foreach (Year Y in Years)
                if (((YearQuery)Query).Id < 0 || Y.Id == ((YearQuery)Query).Id)
                    L.Items.Add(Y);
            return L;
        }
        public IPeriodQuery NewPeriodQuery() { return new PeriodQuery(); }
        /// <summary>
        /// Id -1, set by NewPeriodQuery, lists every period; any other value lists the period with
        /// that id, or none.
        /// </summary>
        public IPeriodList GetPeriodList(IPeriodQuery APeriodQuery)
        {
            PeriodList L = new PeriodList();
            foreach (Period P in Periods)
                if (((PeriodQuery)APeriodQuery).Id < 0 || P.Id == ((PeriodQuery)APeriodQuery).Id)
                    L.Items.Add(P);
            return L;
        }
        public IJournal NewJournal(string AJournalId) { throw new NotSupportedException(); }
        public void AddOrModifyJournal(IJournal AJournal) { throw new NotSupportedException(); }
        public IJournalQuery NewJournalQuery() { throw new NotSupportedException(); }
        public IJournalList GetJournalList(IJournalQuery Query) { throw new NotSupportedException(); }
        public IJournalEntry NewJournalEntry() { throw new NotSupportedException(); }
        public void AddOrModifyJournalEntry(IJournalEntry AJournalEntry) { throw new NotSupportedException(); }
        public void DeleteJournalEntry(IJournalEntry AJournalEntry) { throw new NotSupportedException(); }
        public void DeleteJournalEntry(string AJournalId, string AJournalEntryId, int AFinancialYearUniqueId) { throw new NotSupportedException(); }
        public void CancelJournalEntry(IJournalEntry AJournalEntry) { throw new NotSupportedException(); }
        public void CancelJournalEntry(string AJournalId, string AJournalEntryId, int AFinancialYearUniqueId) { throw new NotSupportedException(); }
        public IJournalEntry GetJournalEntry(string AJournalId, string AJournalEntryId, int AFinancialYearUniqueId) { throw new NotSupportedException(); }
        public IJournalEntryQuery NewJournalEntryQuery() { throw new NotSupportedException(); }
        public IJournalEntryList GetJournalEntryList(IJournalEntryQuery AJournalEntryQuery) { throw new NotSupportedException(); }
        public bool AnyJournalEntriesExist() { throw new NotSupportedException(); }
        public bool AnyJournalEntriesExist(int AFinancialYearUniqueId) { throw new NotSupportedException(); }
        public int AddJournalEntryOriginIfNotExistsGetUniqueId(string AApplicationId, string ADescription) { throw new NotSupportedException(); }
        public IJournalEntryOriginQuery NewJournalEntryOriginQuery() { throw new NotSupportedException(); }
        public IJournalEntryOriginList GetJournalEntryOriginList(IJournalEntryOriginQuery Query) { throw new NotSupportedException(); }
        public ILedgerEntry NewLedgerEntry(IJournalEntry AJournalEntry) { throw new NotSupportedException(); }
        public void AddOrModifyLedgerEntry(ILedgerEntry ALedgerEntry, int PeriodUniqueId) { throw new NotSupportedException(); }
        public void DeleteLedgerEntry(ILedgerEntry ALedgerEntry) { throw new NotSupportedException(); }
        public ILedgerEntryQuery NewLedgerEntryQuery() { throw new NotSupportedException(); }
        public ILedgerEntryList GetLedgerEntryList(ILedgerEntryQuery ALedgerEntryQuery) { throw new NotSupportedException(); }
        public bool AnyUnknownLedgerEntriesBalancesExist(int AFinancialYearUniqueId) { throw new NotSupportedException(); }
        public IBalance GetFinancialYearBalance(int AAccountUniqueId, int AFinancialYearUniqueId) { throw new NotSupportedException(); }
    }
}
