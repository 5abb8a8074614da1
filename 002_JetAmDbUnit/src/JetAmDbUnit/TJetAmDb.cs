/*
 * Upgrade steps for an accounts database, each bringing the stored data or schema up to one
 * version number. Every step casts the shared FDB field to TAccountsDatabase and works through it.
 * Steps 1.3 and 1.4 go through the AccountsManager query objects to repair period balances account
 * by account. Steps 1.6, 1.7 and 1.9 load rows into a DataSet through a data adapter, edit or
 * delete them in memory and write them back with Update. Step 1.8 changes the schema with plain
 * SQL and rebuilds the insert and update stored procedures and their cached parameter lists for
 * journal and ledger entries.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using System.Data;
using System.Data.Common;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
using SoldaTro;
using SortedObjectListUnit;
using StoredProcedureCacheUnit;

namespace JetAmDbUnit {
    [Borland.Delphi.TUnitNameAttribute("JetAmDbUnit")]
    public partial class TJetAmDb : TCyveviaBaseAmDb {
        /// <summary>
        /// Compare callback for the sorted list in ConvertToVersion1_4; it hands the work to
        /// TWrongAccount.Compare, so whatever that method reports as equal is what Search treats as
        /// a match and merges into one entry.
        /// </summary>
        internal int CompareWrongAccount(object Item1, object Item2) {
            int Result = default(int);
            Result = ((TWrongAccount)(Item1)).Compare(((TWrongAccount)(Item2)));
            return Result;
        }

        /// <summary>
        /// For every account and every financial year, checks that the unknown ledger entries of
        /// the year's periods add up to the year balance's own figure, and puts any difference into
        /// one period. For example, if the year balance holds 100 and the periods hold 30 and 40,
        /// then 30 is added to the last period.
        /// </summary>
        internal void ConvertToVersion1_3() {
            int i, j;
            TAccountsDatabase ADBS = (TAccountsDatabase)FDB;
            int k;
            AccountsManagerInterfaceUnit.IAccountQuery AccQry = ADBS.AccountsManager.NewAccountQuery();
            AccQry.FinancialYearList = ADBS.AccountsManager.GetFinancialYearList(ADBS.AccountsManager.NewFinancialYearQuery());
            // With no financial years there is nothing to compare against, so the whole step is
            // skipped.
            if (AccQry.FinancialYearList.Count != 0) {
                AccountsManagerInterfaceUnit.IAccountList AccLst = ADBS.AccountsManager.GetAccountList(AccQry);
                int stop = AccLst.Count - 1;
                for (i = 0; i <= stop; i++) {
                    // One balance query per account; only its PeriodList is swapped for each
                    // financial year below.
                    AccountsManagerInterfaceUnit.IBalanceQuery BalQry = ADBS.AccountsManager.NewBalanceQuery();
                    BalQry.AccountUniqueId = AccLst[i].UniqueId;
                    int stop1 = AccQry.FinancialYearList.Count - 1;
                    for (j = 0; j <= stop1; j++) {
                        AccountsManagerInterfaceUnit.IPeriodQuery PerQry = ADBS.AccountsManager.NewPeriodQuery();
                        PerQry.FinancialYearUniqueId = AccQry.FinancialYearList[j].UniqueId;
                        // Sorting by order number within the year makes the last element of BalLst
                        // the year's last period, which is the one that receives the correction.
                        PerQry.SortOrder = AccountsManagerInterfaceUnit.TPeriodSortOrder.psoOrderNumberWithinFinancialYear;
                        BalQry.PeriodList = ADBS.AccountsManager.GetPeriodList(PerQry);
                        AccountsManagerInterfaceUnit.IBalanceList BalLst = ADBS.AccountsManager.GetBalanceList(BalQry);
                        Currency AccountTotalUnknownLedgerEntries = 0;
                        int stop2 = BalLst.Count - 1;
                        for (k = 0; k <= stop2; k++) {
                            // Sums across every period balance of this account in this year.
                            AccountTotalUnknownLedgerEntries = AccountTotalUnknownLedgerEntries + BalLst[k].UnknownLedgerEntries;
                        }
                        // The account's balance for the whole financial year, looked up by the
                        // year's UniqueId.
                        AccountsManagerInterfaceUnit.IBalance FYBalance = AccLst[i][PerQry.FinancialYearUniqueId];
                        if (AccountTotalUnknownLedgerEntries != FYBalance.UnknownLedgerEntries) {
                            // Adds only the difference (year figure minus period sum), so that
                            // afterwards the periods add up exactly to the year figure.
                            AMBalanceUnit.TBalance.GetInstance(BalLst[BalLst.Count - 1]).AddUnknownLedgerEntries(ADBS, FYBalance.UnknownLedgerEntries - AccountTotalUnknownLedgerEntries);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds every pair of account and period where the account has no balance for the period.
        /// It groups them into TWrongAccount entries through a sorted list, then calls Fix on each
        /// entry so the missing balances can be supplied.
        /// </summary>
        internal void ConvertToVersion1_4() {
            int i, j;
            SortedObjectListUnit.TSortedObjectList WrongAccounts;
            TWrongAccount WrongAccount;
            AccountsManagerInterfaceUnit.IAccountQuery AccQry;
            AccountsManagerInterfaceUnit.IPeriodList PerLst;
            AccountsManagerInterfaceUnit.IAccountList AccLst;
            AccountsManagerInterfaceUnit.IAccount Account = default(AccountsManagerInterfaceUnit.IAccount);
            int WrongAccountPos = default(int);
            AccountsManagerInterfaceUnit.IPeriod Period;
            TAccountsDatabase ADBS = (TAccountsDatabase)FDB;
            PerLst = ADBS.AccountsManager.GetPeriodList(ADBS.AccountsManager.NewPeriodQuery());
            // With no periods no balance can be missing, so the step does nothing.
            if (PerLst.Count != 0) {
                AccQry = ADBS.AccountsManager.NewAccountQuery();
                // The account query is limited to the full period list that the loops below check.
                AccQry.PeriodList = PerLst;
                WrongAccounts = new SortedObjectListUnit.TSortedObjectList();
                try {
                    // Duplicates are ignored on Add; matches are merged by hand after Search
                    // instead.
                    WrongAccounts.Duplicates = Borland.Vcl.TDuplicates.dupIgnore;
                    WrongAccounts.CompareEvent = new SortedObjectListUnit.TCompareEvent(this.CompareWrongAccount);
                    AccLst = ADBS.AccountsManager.GetAccountList(AccQry);
                    int stop = AccLst.Count - 1;
                    for (i = 0; i <= stop; i++) {
                        Account = AccLst[i];
                        int stop1 = PerLst.Count - 1;
                        for (j = 0; j <= stop1; j++) {
                            Period = PerLst[j];
                            // A null period balance marks a gap for this account.
                            if (Account.GetPeriodBalance(Period.UniqueId) == null) {
                                WrongAccount = new TWrongAccount(Account, Period);
                                // When Search finds an equal entry it sets WrongAccountPos to that
                                // entry's index. The new object is then freed and only its period
                                // number is added to the entry already in the list, so each entry
                                // can collect several missing periods.
                                if (WrongAccounts.Search(WrongAccount, ref WrongAccountPos)) {
                                    WrongAccount.Free();
                                    ((TWrongAccount)WrongAccounts[WrongAccountPos]).AddMissingPeriodNumber(Period.PeriodNumber);
                                }
                                else {
                                    WrongAccounts.Add(WrongAccount);
                                }
                            }
                        }
                    }
                    // Fixing starts only after every gap has been collected, so each entry is
                    // fixed once with all of its missing period numbers.
                    int stop2 = WrongAccounts.Count - 1;
                    for (i = 0; i <= stop2; i++) {
                        ((TWrongAccount)WrongAccounts[i]).Fix(ADBS);
                    }
                }
                finally
                {
                    // Clears the static FPeriodLists shared by all TWrongAccount instances. This
                    // runs in the finally block, so it happens even when a Fix call throws.
                    TWrongAccount.FPeriodLists = null;
                    WrongAccounts.Free();
                }
            }
        }

        /// <summary>
        /// Fills an empty JournalEntryOriginalId from the row's JournalEntryId. Only rows whose
        /// original id is the empty string are loaded.
        /// </summary>
        internal void ConvertToVersion1_6() {
            string JournalEntryOrgId;
            DataSet JournalEntriesDataSet;
            int i;
            DataRow tempItem;
            TAccountsDatabase ADBS = (TAccountsDatabase)FDB;
            // The adapter built from this SELECT is also used for Update at the end, so it must
            // include UniqueId for the changed rows to be matched.
            DbDataAdapter JournalEntriesDataAdapter = ADBS.GetDataAdapter("SELECT UniqueId, JournalEntryId, JournalEntryOriginalId FROM JournalEntries" + " WHERE JournalEntryOriginalId = '';");
            try
            {
                JournalEntriesDataSet = new DataSet();
                try {
                    JournalEntriesDataAdapter.Fill(JournalEntriesDataSet);
                    int stop = JournalEntriesDataSet.Tables[0].Rows.Count - 1;
                    for (i = 0; i <= stop; i++) {
                        tempItem = JournalEntriesDataSet.Tables[0].Rows[i];
                        // Column 1 is JournalEntryId; "as String" turns a DBNull or non-string
                        // value into null.
                        JournalEntryOrgId = tempItem[1] as String;
                        if (IsNotEmpty(JournalEntryOrgId)) {
                            // Ids longer than 30 characters are left alone, so those rows keep an
                            // empty original id. For example, a 12-character id is copied into the
                            // column and a 31-character one is not.
                            if ((((JournalEntryOrgId != null) ? JournalEntryOrgId.Length : 0)) <= 30) {
                                // Column 2 is JournalEntryOriginalId; changing it marks the row
                                // modified, so the Update below writes it back.
                                JournalEntriesDataSet.Tables[0].Rows[i][2] = ((System.Object)(JournalEntryOrgId));
                            }
                        }
                    }
                    // Sends only the rows changed above back to JournalEntries.
                    JournalEntriesDataAdapter.Update(JournalEntriesDataSet);
                }
                finally
                {
                    // The nested try blocks free the DataSet before the adapter, and the adapter
                    // is freed even if filling or updating fails.
                    JournalEntriesDataSet.Dispose();
                }
            }
            finally
            {
                JournalEntriesDataAdapter.Dispose();
            }
        }

        /// <summary>
        /// Removes every row from the Miscellaneous table through the data adapter.
        /// </summary>
        internal void ConvertToVersion1_7() {
            int i;
            DataSet MiscellaneousDataSet;
            DbDataAdapter MiscellaneousDataAdapter;
            TAccountsDatabase ADBS = (TAccountsDatabase)FDB;
            // Only UniqueId is selected because the rows are only deleted and the key is enough to
            // find them.
            MiscellaneousDataAdapter = ADBS.GetDataAdapter("SELECT UniqueId FROM Miscellaneous;");
            try
            {
                MiscellaneousDataSet = new DataSet();
                try {
                    MiscellaneousDataAdapter.Fill(MiscellaneousDataSet);
                    // Goes from the end backwards and marks each row deleted, so that Update
                    // removes it from the table.
                    for (i = MiscellaneousDataSet.Tables[0].Rows.Count - 1; i >= 0; i --) {
                        MiscellaneousDataSet.Tables[0].Rows[i].Delete();
                    }
                    // Sends the pending deletions to the database; before this call the rows are
                    // only marked in memory.
                    MiscellaneousDataAdapter.Update(MiscellaneousDataSet);
                }
                finally
                {
                    MiscellaneousDataSet.Dispose();
                }
            }
            finally
            {
                MiscellaneousDataAdapter.Dispose();
            }
        }

        /// <summary>
        /// Adds signature and status columns to journal and ledger entries, then drops and
        /// recreates the four stored procedures that insert and update those tables so they carry
        /// the new columns.
        /// </summary>
        internal void ConvertToVersion1_8() {
            TAccountsDatabase ADBS = (TAccountsDatabase)FDB;
            ADBS.ExecuteNonQueryCommand("ALTER TABLE JournalEntries ADD COLUMN JournalEntrySignature TEXT(80) WITH COMP NOT NULL;");
            ADBS.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries ADD COLUMN LedgerEntrySignature TEXT(80) WITH COMP NOT NULL;");
            ADBS.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries ADD COLUMN LedgerEntryStatus TINYINT NOT NULL;");
            // These UPDATEs give every existing row a value in the new NOT NULL columns: an empty
            // signature and status 0.
            ADBS.ExecuteNonQueryCommand("UPDATE JournalEntries SET JournalEntrySignature = '';");
            ADBS.ExecuteNonQueryCommand("UPDATE LedgerEntries SET LedgerEntrySignature = '';");
            ADBS.ExecuteNonQueryCommand("UPDATE LedgerEntries SET LedgerEntryStatus = 0;");
            // The old procedures lack the new parameters, so they are dropped before being
            // recreated under the same names.
            ADBS.DropSP("InsertIntoJournalEntries");
            ADBS.DropSP("UpdateJournalEntries");
            ADBS.DropSP("InsertIntoLedgerEntries");
            ADBS.DropSP("UpdateLedgerEntries");
            string JournalEntriesParams2 = null, JournalEntriesParams3 = null, JournalEntriesParams6 = null, JournalEntriesParams7 = null;
            // Fills the four strings with SQL fragments for the extra columns of JournalEntries;
            // 2, 3 and 6 go into the insert procedure and 2 and 7 into the update procedure.
            ADBS.ExtendedTableList.GetExtendedSPSQL(ref JournalEntriesParams2, ref JournalEntriesParams3, ref JournalEntriesParams6, ref JournalEntriesParams7, "JournalEntries");
            // The %s placeholders take the array values in order: first the procedure name, then
            // the extended-column fragments for the parameter list, the column list and the values
            // list.
            ADBS.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, APeriodUniqueId INTEGER, AJournalUniqueId INTEGER, AJournalEntryOriginUniqueId INTEGER, AJournalEntryId TEXT, AJournalEntryOriginalId TEXT, AJournalEntryText TEXT, AJournalEntryDate DATETIME, AJournalEntryRegisteredDate DATETIME, AJournalEntrySignature TEXT, ACancelled BIT %s) AS " + "INSERT INTO JournalEntries (UniqueId, PeriodUniqueId, JournalUniqueId, JournalEntryOriginUniqueId, JournalEntryId, JournalEntryOriginalId, JournalEntryText, JournalEntryDate, JournalEntryRegisteredDate, JournalEntrySignature, Cancelled %s) VALUES (AUniqueId, APeriodUniqueId, AJournalUniqueId, AJournalEntryOriginUniqueId, AJournalEntryId, AJournalEntryOriginalId, AJournalEntryText, AJournalEntryDate, AJournalEntryRegisteredDate, AJournalEntrySignature, ACancelled %s);", new object[] {"InsertIntoJournalEntries", JournalEntriesParams2, JournalEntriesParams3, JournalEntriesParams6});
            // The type array must match the procedure's parameters one for one in order. There are
            // 11 entries here: four integers, three strings, two dates, the signature string and
            // the Cancelled flag.
            ADBS.SPCache.AddParamArrayToSP("InsertIntoJournalEntries", new[]{TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptString,TPSParamType.psptString,TPSParamType.psptString,TPSParamType.psptDateTime,TPSParamType.psptDateTime,TPSParamType.psptString,TPSParamType.psptBoolean}, ADBS.ExtendedTableList, "JournalEntries");
            ADBS.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, APeriodUniqueId INTEGER, AJournalUniqueId INTEGER, AJournalEntryOriginUniqueId INTEGER, AJournalEntryId TEXT, AJournalEntryOriginalId TEXT, AJournalEntryText TEXT, AJournalEntryDate DATETIME, AJournalEntryRegisteredDate DATETIME, AJournalEntrySignature TEXT, ACancelled BIT %s) AS " + "UPDATE JournalEntries SET PeriodUniqueId = APeriodUniqueId, JournalUniqueId = AJournalUniqueId, JournalEntryOriginUniqueId = AJournalEntryOriginUniqueId, JournalEntryId = AJournalEntryId, JournalEntryOriginalId = AJournalEntryOriginalId, JournalEntryText = AJournalEntryText, JournalEntryDate = AJournalEntryDate, JournalEntryRegisteredDate = AJournalEntryRegisteredDate, JournalEntrySignature = AJournalEntrySignature, Cancelled = ACancelled %s WHERE UniqueId = AUniqueId;", new object[] {"UpdateJournalEntries", JournalEntriesParams2, JournalEntriesParams7});
            ADBS.SPCache.AddParamArrayToSP("UpdateJournalEntries", new[]{TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptString,TPSParamType.psptString,TPSParamType.psptString,TPSParamType.psptDateTime,TPSParamType.psptDateTime,TPSParamType.psptString,TPSParamType.psptBoolean}, ADBS.ExtendedTableList, "JournalEntries");
            // The same four strings are filled again, now with the LedgerEntries fragments, before
            // the ledger procedures are built.
            ADBS.ExtendedTableList.GetExtendedSPSQL(ref JournalEntriesParams2, ref JournalEntriesParams3, ref JournalEntriesParams6, ref JournalEntriesParams7, "LedgerEntries");
            ADBS.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AOrderNumberWithinJournalEntry INTEGER, AJournalEntryUniqueId INTEGER, AAccountUniqueId INTEGER, ALedgerEntryText TEXT, ALedgerEntryDate DATETIME, AAmount MONEY, ALedgerEntrySignature TEXT, ALedgerEntryStatus TINYINT, AQuantity MONEY %s) AS " + "INSERT INTO LedgerEntries (UniqueId, OrderNumberWithinJournalEntry, JournalEntryUniqueId, AccountUniqueId, LedgerEntryText, LedgerEntryDate, Amount, LedgerEntrySignature, LedgerEntryStatus, Quantity %s) VALUES (AUniqueId, AOrderNumberWithinJournalEntry, AJournalEntryUniqueId, AAccountUniqueId, ALedgerEntryText, ALedgerEntryDate, AAmount, ALedgerEntrySignature, ALedgerEntryStatus, AQuantity %s);", new object[] {"InsertIntoLedgerEntries", JournalEntriesParams2, JournalEntriesParams3, JournalEntriesParams6});
            // There are 10 types here, in procedure order; the byte is LedgerEntryStatus
            // (TINYINT), and the two currencies are Amount and Quantity (MONEY).
            ADBS.SPCache.AddParamArrayToSP("InsertIntoLedgerEntries", new[]{TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptString,TPSParamType.psptDateTime,TPSParamType.psptCurrency,TPSParamType.psptString,TPSParamType.psptByte,TPSParamType.psptCurrency}, ADBS.ExtendedTableList, "LedgerEntries");
            ADBS.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AOrderNumberWithinJournalEntry INTEGER, AJournalEntryUniqueId INTEGER, AAccountUniqueId INTEGER, ALedgerEntryText TEXT, ALedgerEntryDate DATETIME, AAmount MONEY, ALedgerEntrySignature TEXT, ALedgerEntryStatus TINYINT, AQuantity MONEY %s) AS " + "UPDATE LedgerEntries SET OrderNumberWithinJournalEntry = AOrderNumberWithinJournalEntry, JournalEntryUniqueId = AJournalEntryUniqueId, AccountUniqueId = AAccountUniqueId, LedgerEntryText = ALedgerEntryText, LedgerEntryDate = ALedgerEntryDate, Amount = AAmount, LedgerEntrySignature = ALedgerEntrySignature, LedgerEntryStatus = ALedgerEntryStatus, Quantity = AQuantity %s WHERE UniqueId = AUniqueId;", new object[] {"UpdateLedgerEntries", JournalEntriesParams2, JournalEntriesParams7});
            ADBS.SPCache.AddParamArrayToSP("UpdateLedgerEntries", new[]{TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptInteger,TPSParamType.psptString,TPSParamType.psptDateTime,TPSParamType.psptCurrency,TPSParamType.psptString,TPSParamType.psptByte,TPSParamType.psptCurrency}, ADBS.ExtendedTableList, "LedgerEntries");
        }

        /// <summary>
        /// Rebuilds the period opening balances of each account from its financial year balance and
        /// puts any leftover difference into the unknown ledger entries of the period that ends
        /// with the year.
        /// </summary>
        internal void ConvertToVersion1_9() {
            int i, j;
            DataSet FinancialYearsDataSet, PeriodsDataSet;
            DbDataAdapter FinancialYearsDataAdapter, PeriodsDataAdapter;
            DataRow tempFinancialYearRow;
            DataRow tempPeriodRow;
            Currency OpeningBalance;
            Currency LedgerEntriesBalance;
            Currency UnknownLedgerEntriesBalance;
            Currency TotalBalance;
            bool IsFirstFinancialYear_Account;
            bool PreviousOpeningBalanceModified;
            Currency PreviousOpeningBalance;
            TDateTime EndDate;
            int FinancialYearUniqueId;
            int AccountUniqueId;
            TAccountsDatabase ADBS = (TAccountsDatabase)FDB;
            // Gives one row per financial year and account, with the year's end date and its three
            // balance parts.
            FinancialYearsDataAdapter = ADBS.GetDataAdapter("SELECT fy.EndDate, fyb.FinancialYearUniqueId, fyb.AccountUniqueId, fyb.OpeningBalance, fyb.LedgerEntriesBalance, fyb.UnknownLedgerEntriesBalance " + "FROM FinancialYears fy INNER JOIN FinancialYearBalances fyb ON fy.UniqueId = fyb.FinancialYearUniqueId ORDER BY FinancialYearUniqueId, AccountUniqueId;");
            // Periods are sorted by year, then account, then order number, so the matching rows
            // for one year and account are met in period order.
            PeriodsDataAdapter = ADBS.GetDataAdapter("SELECT p.FinancialYearUniqueId, p.OrderNumberWithinFinancialYear, p.EndDate, pb.UniqueId, pb.PeriodUniqueId, pb.AccountUniqueId, pb.OpeningBalance, pb.LedgerEntriesBalance, pb.UnknownLedgerEntriesBalance FROM Periods AS p INNER JOIN PeriodBalances AS pb ON p.UniqueId = pb.PeriodUniqueId ORDER BY p.FinancialYearUniqueId, pb.AccountUniqueId, p.OrderNumberWithinFinancialYear;");
            try
            {
                FinancialYearsDataSet = new DataSet();
                PeriodsDataSet = new DataSet();
                try {
                    FinancialYearsDataAdapter.Fill(FinancialYearsDataSet);
                    PeriodsDataAdapter.Fill(PeriodsDataSet);
                    int stop = FinancialYearsDataSet.Tables[0].Rows.Count - 1;
                    for (i = 0; i <= stop; i++) {
                        tempFinancialYearRow = FinancialYearsDataSet.Tables[0].Rows[i];
                        EndDate = ((Borland.Delphi.TDateTime)tempFinancialYearRow[0]);
                        FinancialYearUniqueId = ((int)tempFinancialYearRow[1]);
                        AccountUniqueId = (int)(tempFinancialYearRow[2]);
                        OpeningBalance = ((Borland.Delphi.Currency)tempFinancialYearRow[3]);
                        LedgerEntriesBalance = ((Borland.Delphi.Currency)tempFinancialYearRow[4]);
                        UnknownLedgerEntriesBalance = ((Borland.Delphi.Currency)tempFinancialYearRow[5]);
                        // The year total the periods must reach: opening balance plus ledger
                        // entries plus unknown ledger entries.
                        TotalBalance = OpeningBalance + LedgerEntriesBalance + UnknownLedgerEntriesBalance;
                        IsFirstFinancialYear_Account = true;
                        PreviousOpeningBalanceModified = false;
                        PreviousOpeningBalance = ((Borland.Delphi.Currency)0);
                        int stop1 = PeriodsDataSet.Tables[0].Rows.Count - 1;
                        // The whole period table is scanned for each year balance row; only rows
                        // with the same year (column 0) and account (column 5) are used.
                        for (j = 0; j <= stop1; j++) {
                            tempPeriodRow = PeriodsDataSet.Tables[0].Rows[j];
                            if (((int)tempPeriodRow[0] == FinancialYearUniqueId) && ((int)tempPeriodRow[5] == AccountUniqueId)) {
                                if (IsFirstFinancialYear_Account) {
                                    // Whether to rewrite is decided once, at the first matching
                                    // period: if its opening balance (column 6) differs from the
                                    // year's opening balance, every matching period gets a
                                    // recomputed opening balance.
                                    PreviousOpeningBalanceModified = OpeningBalance != ((Borland.Delphi.Currency)tempPeriodRow[6]);
                                    PreviousOpeningBalance = OpeningBalance;
                                }
                                if (PreviousOpeningBalanceModified) {
                                    PeriodsDataSet.Tables[0].Rows[j][6] = PreviousOpeningBalance;
                                }
                                // Running balance: each period's opening balance plus its ledger
                                // (7) and unknown (8) balances gives the next period's opening
                                // balance. tempPeriodRow and Rows[j] are the same row, so column 6
                                // may already hold the rewritten value here.
                                PreviousOpeningBalance = PreviousOpeningBalance + ((Borland.Delphi.Currency)tempPeriodRow[7]) + ((Borland.Delphi.Currency)tempPeriodRow[8]);
                                // For the period that ends on the year's end date, any gap between
                                // the running balance and the year total goes into its unknown
                                // balance. Example: year opening 100, ledger 50, total 150; period
                                // 1 opening 90 becomes 100 with ledger 20, giving 120; period 2
                                // opens at 120 with ledger 25, giving 145; 145 is not 150, so its
                                // unknown balance is raised by 5.
                                if (EndDate == ((Borland.Delphi.TDateTime)tempPeriodRow[2])) {
                                    if (PreviousOpeningBalance != TotalBalance) {
                                        PeriodsDataSet.Tables[0].Rows[j][8] = ((Borland.Delphi.Currency)tempPeriodRow[8]) + (TotalBalance - PreviousOpeningBalance);
                                    }
                                }
                                IsFirstFinancialYear_Account = false;
                            }
                        }
                    }
                    // One Update writes every period row changed for all accounts and years.
                    PeriodsDataAdapter.Update(PeriodsDataSet);
                }
                finally
                {
                    FinancialYearsDataSet.Dispose();
                    PeriodsDataSet.Dispose();
                }
            }
            finally
            {
                FinancialYearsDataAdapter.Dispose();
                PeriodsDataAdapter.Dispose();
            }
        }
    }
}
