/*
 * Holds one row of Accounts in memory and writes it back through its static members. The reader
 * constructor fills the fields from the current row, and an account built without a reader keeps
 * UniqueId -1 until AddOrModify inserts it. AddOrModify checks the id with AccountIdIsValid and
 * AccountIdHasValidLength and refuses an id another row already has. It then inserts or updates,
 * and a new account also gets a balance row in every financial year. Balances are never cached:
 * each indexer access builds a TBalanceList that queries the database.
 */
using System;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
using AMBalanceUnit;

namespace AMAccountUnit
{
    /// <summary>
    /// An account (a row of Accounts). Its id is 1 to 15 characters (the Access column's width), digits only unless
    /// non-numeric ids are allowed. Its balances are read from the database when asked for. A new account has UniqueId -1.
    /// </summary>
    [TUnitName("AMAccountUnit")]
    public class TAccount : IAccount
    {
        /// <summary>
        /// Upper bound checked by AccountIdHasValidLength; a 16-character id fails it.
        /// </summary>
        public const int MaxAccountIdLength = 15;

        internal TAccountsDatabase FDB;
        /// <summary>
        /// -1 marks an account not yet stored: AddOrModify inserts it and Delete(IAccount) skips
        /// it.
        /// </summary>
        internal int FUniqueId = -1;
        internal string FAccountId = "";
        internal string FAccountName = "";
        internal TAccountType FAccountType = TAccountType.atNone;
        internal bool FInternal;

        /// <summary>
        /// Reads the reader's current row, so the caller must already have called Read. With a null
        /// reader the account keeps its defaults: UniqueId -1, empty id and name, atNone.
        /// </summary>
        public TAccount(TAccountsDatabase ADB, TBalanceKind ABalanceKind, TBalance.TFieldHelper AFieldHelper, DbDataReader AReader)
        {
            FDB = ADB;
            if (AReader != null)
            {
                FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
                FAccountId = TAccountsDatabase.ReadString(AReader, "AccountId");
                FAccountName = TAccountsDatabase.ReadString(AReader, "AccountName");
                // The column holds the enum as an integer; the cast does not check that the value
                // is one of TAccountType's members.
                FAccountType = (TAccountType)TAccountsDatabase.ReadInt(AReader, "AccountType");
                FInternal = TAccountsDatabase.ReadBool(AReader, "Internal");
            }
        }

        public int UniqueId { get { return FUniqueId; } }
        public string AccountId { get { return FAccountId; } set { FAccountId = value; } }
        public string AccountName { get { return FAccountName; } set { FAccountName = value; } }
        public TAccountType AccountType { get { return FAccountType; } set { FAccountType = value; } }
        public bool Internal { get { return FInternal; } set { FInternal = value; } }

        public int GetUniqueId() { return FUniqueId; }
        public string GetAccountName() { return FAccountName; }
        public void SetAccountName(string Value) { FAccountName = Value; }
        public TAccountType GetAccountType() { return FAccountType; }
        public void SetAccountType(TAccountType Value) { FAccountType = Value; }

        /// <summary>The account's balance in the financial year, or null when it has none.</summary>
        public IBalance this[int FinancialYearUniqueId]
        {
            get
            {
                // The query fixes both account and year, so the list should hold at most one
                // balance. A count of zero, or of more than one, yields null.
                TBalanceQuery Query = new TBalanceQuery();
                Query.AccountUniqueId = FUniqueId;
                Query.FinancialYearUniqueId = FinancialYearUniqueId;
                TBalanceList List = new TBalanceList(Query, FDB);
                return List.Count == 1 ? List[0] : null;
            }
        }

        /// <summary>The account's balance in the year of the period, or null.</summary>
        public IBalance GetFinancialYearBalance(int FinancialYearUniqueId) { return this[FinancialYearUniqueId]; }

        public IBalance GetPeriodBalance(int PeriodUniqueId)
        {
            // Only the period's year is looked up, so the result is the whole year's balance, the
            // same one the indexer gives for that year.
            int YearId = FDB.ExecuteIntScalar("SELECT FinancialYearUniqueId FROM Periods WHERE UniqueId = ?", PeriodUniqueId);
            return this[YearId];
        }

        /// <summary>
        /// An empty string passes because the loop never runs, which is why AccountIdIsValid tests
        /// for empty first. When non-numeric ids are allowed, only control characters fail;
        /// otherwise only '0'..'9' pass. Example: "19A0" passes only with AAllowNonNumeric true,
        /// and "19\t0" never passes.
        /// </summary>
        public static bool AccountIdContainsValidCharacters(string AAccountId, bool AAllowNonNumeric)
        {
            if (AAccountId == null)
                return false;
            foreach (char C in AAccountId)
            {
                if (AAllowNonNumeric ? char.IsControl(C) : (C < '0' || C > '9'))
                    return false;
            }
            return true;
        }

        public static bool AccountIdHasValidLength(string AAccountId)
        {
            return AAccountId != null && AAccountId.Length >= 1 && AAccountId.Length <= MaxAccountIdLength;
        }

        /// <summary>
        /// Does not check the length; AddOrModify pairs it with AccountIdHasValidLength.
        /// </summary>
        public static bool AccountIdIsValid(string AAccountId, bool AAllowNonNumeric)
        {
            return !string.IsNullOrEmpty(AAccountId) && AccountIdContainsValidCharacters(AAccountId, AAllowNonNumeric);
        }

        /// <summary>
        /// Stores a new account (with its balance in every year) or a stored one's id, name and type; an invalid id or one
        /// another account has is refused.
        /// </summary>
        public static void AddOrModify(IAccount AAccount, TAccountsDatabase DB)
        {
            // The cast throws InvalidCastException for an IAccount that is not a TAccount.
            TAccount Account = (TAccount)AAccount;
            // Passing true means only control characters and a length outside 1..15 are refused
            // here, not letters.
            if (!AccountIdIsValid(Account.FAccountId, true) || !AccountIdHasValidLength(Account.FAccountId))
                throw new Exception("Invalid account id \"" + Account.FAccountId + "\".");
            // Counts rows other than this one that have the same id. Nothing is written when the
            // check fails.
            int Other = DB.ExecuteIntScalar("SELECT COUNT(*) FROM Accounts WHERE AccountId = ? AND UniqueId <> ?", Account.FAccountId, Account.FUniqueId);
            if (Other != 0)
                throw new Exception("Account id \"" + Account.FAccountId + "\" already exists.");
            if (Account.FUniqueId == -1)
            {
                int NewId = DB.NextUniqueId("Accounts");
                DB.ExecuteNonQueryCommand("INSERT INTO Accounts (UniqueId, AccountId, AccountName, AccountType, Internal) VALUES (?, ?, ?, ?, ?)",
                    NewId, Account.FAccountId, Account.FAccountName, (int)Account.FAccountType, Account.FInternal);
                // After this, a second AddOrModify call on the same object updates the row instead
                // of inserting another.
                Account.FUniqueId = NewId;
                System.Collections.Generic.List<int> Years = new System.Collections.Generic.List<int>();
                // The year ids are collected and the reader is closed before any balance row is
                // written, so no reader is open while the writes run.
                DbDataReader Reader = DB.InitDataReader("SELECT UniqueId FROM FinancialYears");
                try
                {
                    while (Reader.Read())
                        Years.Add(TAccountsDatabase.ReadInt(Reader, "UniqueId"));
                }
                finally
                {
                    Reader.Close();
                    Reader.Dispose();
                }
                // Adds one balance row per financial year; with no years the account gets none.
                foreach (int YearId in Years)
                    TBalance.AddBalanceRow(DB, YearId, NewId);
            }
            else
            {
                // Only the account's own columns change; its balances are left as they are.
                DB.ExecuteNonQueryCommand("UPDATE Accounts SET AccountId = ?, AccountName = ?, AccountType = ?, Internal = ? WHERE UniqueId = ?",
                    Account.FAccountId, Account.FAccountName, (int)Account.FAccountType, Account.FInternal, Account.FUniqueId);
            }
        }

        /// <summary>Deletes the account with its balances and ledger entries (the tables' cascades).</summary>
        public static void Delete(IAccount AAccount, TAccountsDatabase DB)
        {
            if (AAccount.UniqueId != -1)
                DB.ExecuteNonQueryCommand("DELETE FROM Accounts WHERE UniqueId = ?", AAccount.UniqueId);
        }

        /// <summary>
        /// Deletes every row with this account id; an id that matches no row deletes nothing.
        /// </summary>
        public static void Delete(string AAccountId, TAccountsDatabase DB)
        {
            DB.ExecuteNonQueryCommand("DELETE FROM Accounts WHERE AccountId = ?", AAccountId);
        }
    }
}
