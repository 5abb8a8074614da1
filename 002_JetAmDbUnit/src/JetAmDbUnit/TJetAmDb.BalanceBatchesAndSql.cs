/*
 * Fills the per-period Balances and AccountingObjectBalances tables from the year-level balance
 * tables and the ledger, and supplies the Jet SQL text this database class hands back through its
 * overrides. The two batch methods work through FDB cast to TAccountsDatabase, running inserts
 * first and then row-by-row updates driven by data readers. The SQL methods only build strings.
 * Many contain Delphi Format placeholders (%d, %s) that are filled here or by the caller, plus
 * PARAMETERS clauses, ? markers or :name markers whose values are bound when the query runs. Each
 * Balances row carries numbered Debit, Credit and Unknown columns running from 1 to 18, as
 * SQL_FYBalances lists them, and most builders below address those columns by number or through
 * the AMConstantsUnit field arrays.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DBClassLibrary;
using SoldaTro;
using System.Data.Common;

namespace JetAmDbUnit {
	public partial class TJetAmDb : TCyveviaBaseAmDb {
		/// <summary>
		/// Copies every AccountingObjectFinancialYearBalances row into AccountingObjectBalances in
		/// a single INSERT ... SELECT, keeping the source UniqueId, so each target row pairs with
		/// exactly one source row.
		/// </summary>
		internal void BatchToAccountingObjectBalances() {
			string Script = "INSERT INTO AccountingObjectBalances (UniqueId, FinancialYearUniqueId,AccountUniqueId, AccountingObjectUniqueId, OpeningBalance)"+
				"SELECT UniqueId, FinancialYearUniqueId, AccountUniqueId, AccountingObjectUniqueId, OpeningBalance "+
				"FROM AccountingObjectFinancialYearBalances";
            ((AccountsDbUnit.TAccountsDatabase)FDB).ExecuteNonQueryCommand(Script);
		}

		/// <summary>
		/// Builds Balances in three ordered steps: insert one row per FinancialYearBalances row,
		/// then write the per-period debit and credit sums, then the unknown-entry balances. Steps
		/// 2 and 3 only UPDATE existing rows, so they depend on step 1 having inserted the rows. A
		/// ledger sum for an account and year with no Balances row changes nothing.
		/// </summary>
		internal void BatchToBalanceTable() {
            DbDataReader TempTable;
            // Every query and update in this method runs through this one cast reference to FDB.
            AccountsDbUnit.TAccountsDatabase bDB = (AccountsDbUnit.TAccountsDatabase)FDB;

			// UpdateBalanceTableData
			// 1- Copy Opening Balance from FinanicalYearBalance to Balances
            string qry;
            // The SRU code columns are copied only when the extended table list reports the
            // country "sve". Otherwise the insert leaves them out and they keep their column
            // defaults.
            if (bDB.ExtendedTableList.Country ==  "sve") {
				qry = "INSERT INTO Balances (UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, NumberOfPeriods, SRUCode1, SRUCode2, SRUCode3) "+
					"SELECT UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, "+
					"(select count(*) from periods where periods.FinancialYearUniqueId = FinancialYearBalances.FinancialYearUniqueId) , "+
					"SRUCode1, SRUCode2, SRUCode3 from FinancialYearBalances";
			}
			else {
				qry = "INSERT INTO Balances (UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, NumberOfPeriods) "+
					"SELECT UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, "+
					"(select count(*) from periods where periods.FinancialYearUniqueId = FinancialYearBalances.FinancialYearUniqueId)  "+
					"from FinancialYearBalances";
			}
            // NumberOfPeriods comes from a correlated count of the year's Periods rows. A year
            // with no periods gets 0.
            bDB.ExecuteNonQueryCommand(qry);
            // 2- Update Balance.Debits and Balance.Credits
            qry = "SELECT Sum(LedgerEntries.Amount) AS SumOfAmount, LedgerEntries.AccountUniqueId, " +
				"JournalEntries.PeriodUniqueId, Periods.FinancialYearUniqueId, Periods.OrderNumberWithinFinancialYear " +
				"FROM (Periods INNER JOIN JournalEntries ON Periods.UniqueId=JournalEntries.PeriodUniqueId) INNER JOIN LedgerEntries ON JournalEntries.UniqueId=LedgerEntries.JournalEntryUniqueId " +
				"WHERE LedgerEntries.Amount>0 " +
				"GROUP BY LedgerEntries.AccountUniqueId, JournalEntries.PeriodUniqueId, Periods.FinancialYearUniqueId, Periods.OrderNumberWithinFinancialYear;";
            // The reader returns one row per account, period and year, holding the sum of that
            // group's positive amounts. Columns by index: 0 sum, 1 account, 2 period, 3 year, 4
            // order number within the year.
            TempTable = bDB.InitDataReader(qry);
            try {
                while (TempTable.Read()) {
                    // The column number is the order number plus one, so order numbers start at 0.
                    // For order 2 the target is Debit3. CurrToStr can write a comma decimal
                    // separator depending on locale, and replacing it keeps the literal valid SQL:
                    // 1234,5 becomes 1234.5.
                    qry = "Update Balances set Debit" + SysUtils.IntToStr((int)TempTable[4] + 1) + "=" +
                    SysUtils.StringReplace(SysUtils.CurrToStr(TempTable.GetDecimal(0)), ",", ".", TReplaceFlags.rfReplaceAll) +
                    " WHERE AccountUniqueId=" + TempTable[1] + " AND FinancialYearUniqueId=" + TempTable[3];
                    bDB.ExecuteNonQueryCommand(qry);
                }
            }
            finally {
                // Closing and disposing the reader in finally releases it even when an update
                // throws, before the next reader is opened on the same connection.
                TempTable.Close();
                TempTable.Dispose();
                TempTable = null;
            }
            qry = "SELECT Sum(LedgerEntries.Amount) AS SumOfAmount, LedgerEntries.AccountUniqueId, " +
            "JournalEntries.PeriodUniqueId, Periods.FinancialYearUniqueId, Periods.OrderNumberWithinFinancialYear " +
            "FROM (Periods INNER JOIN JournalEntries ON Periods.UniqueId=JournalEntries.PeriodUniqueId) INNER JOIN LedgerEntries ON JournalEntries.UniqueId=LedgerEntries.JournalEntryUniqueId " +
            "WHERE LedgerEntries.Amount<0 " +
            "GROUP BY LedgerEntries.AccountUniqueId, JournalEntries.PeriodUniqueId, Periods.FinancialYearUniqueId, Periods.OrderNumberWithinFinancialYear;";
            // This is the same grouping as the debit pass but over negative amounts only, so the
            // Credit columns receive negative sums.
            TempTable = bDB.InitDataReader(qry);
			try {
				while (TempTable.Read()) {
					// Credit column numbers follow the same rule as Debit: order number 0 writes
					// Credit1.
					qry = "Update Balances set" + " Credit" + SysUtils.IntToStr((int)TempTable[4] + 1) + "=" +
					SysUtils.StringReplace(SysUtils.CurrToStr(TempTable.GetDecimal(0)), ",", ".", TReplaceFlags.rfReplaceAll) +
                    " WHERE AccountUniqueId=" + TempTable[1] + " AND FinancialYearUniqueId=" + TempTable[3];
                    bDB.ExecuteNonQueryCommand(qry);
                }
            }
            finally {
                TempTable.Close();
                TempTable.Dispose();
            }

			// 3-Update Unknown LedgerEntriesBalance
			qry = "SELECT FinancialYearBalances.UnknownLedgerEntriesBalance, Balances.FinancialYearUniqueId, Balances.AccountUniqueId, Balances.NumberOfPeriods "+ 
			      "FROM FinancialYearBalances INNER JOIN Balances ON "+
				  "(FinancialYearBalances.FinancialYearUniqueId = Balances.FinancialYearUniqueId) AND "+
				  "(FinancialYearBalances.AccountUniqueId = Balances.AccountUniqueId) "+
				  "WHERE (FinancialYearBalances.UnknownLedgerEntriesBalance<>0)";
            // Only pairs with a nonzero unknown balance are read. Columns by index: 0 unknown
            // balance, 1 year, 2 account, 3 NumberOfPeriods.
            TempTable = bDB.InitDataReader(qry);
            try{
                while (TempTable.Read()) {
                    // The whole unknown balance is written to the Unknown column numbered after
                    // the year's period count. A year with 12 periods fills Unknown12, its last
                    // period column.
                    qry = "PARAMETERS aValue FLOAT, aAccountId INTEGER, aYearId INTEGER;" +
                    "UPDATE Balances set Unknown" + SysUtils.IntToStr((int)(TempTable[3])) + " = aValue " +
                    "WHERE (AccountUniqueId=aAccountId) AND FinancialYearUniqueId=aYearId;";
                    // The values are passed in the same order as the PARAMETERS declaration:
                    // value, account id (reader column 2), year id (reader column 1). Swapping the
                    // last two would match the wrong rows.
                    bDB.ExecuteNonQueryCommand(qry,
                        new object[] {
                            (object)(Currency)TempTable.GetDecimal(0),
                            (object)(int)(TempTable[2]),
                            (object)(int)(TempTable[1])
                        }
                    );
                }
            }
            finally{
                TempTable.Close();
                TempTable.Dispose();
                TempTable = null;
            }
		}

        /// <summary>
        /// Returns at most one row. The caller only needs to know whether any journal entry exists.
        /// </summary>
        public override string SQL_AnyJournalEntriesExist1_() {
            return "SELECT TOP 1 UniqueId FROM JournalEntries;";
        }

        public override string SQL_AnyJournalEntriesExist2_() {
            // This query binds the year through the named :FinancialYearUniqueId marker, while the
            // _FY_Cond queries further down use a positional ?.
            return "SELECT TOP 1 Periods.FinancialYearUniqueId FROM Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId WHERE Periods.FinancialYearUniqueId=:FinancialYearUniqueId;";
        }

        public override string SQL_AnyAccountingObjectsExist_() {
            return "SELECT TOP 1 UniqueId FROM AccountingObjects;";
        }

        public override string SQL_SelectFromLedgers() {
            // Joining through Periods and JournalEntries counts only ledger entries that reach a
            // period through their journal entry.
            return "SELECT TOP 1 LedgerEntries.UniqueId FROM Periods INNER JOIN (JournalEntries INNER JOIN LedgerEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId) ON Periods.UniqueId = JournalEntries.PeriodUniqueId;";
        }

        public override string SQL_SelectFromLedgers_FY_Cond() {
            // The single ? is the financial year UniqueId.
            return "SELECT TOP 1 LedgerEntries.UniqueId FROM Periods INNER JOIN (JournalEntries INNER JOIN LedgerEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId) ON Periods.UniqueId = JournalEntries.PeriodUniqueId WHERE Periods.FinancialYearUniqueId=?;";
        }

        public override string SQL_OpeningBalance() {
            // Returns a row only if some Balances row has a nonzero opening balance.
            return "SELECT TOP 1 UniqueId FROM Balances WHERE OpeningBalance<> 0;";
        }

        public override string SQL_OpeningBalance_FY_Cond() {
            return "SELECT TOP 1 UniqueId FROM Balances WHERE OpeningBalance<> 0 AND FinancialYearUniqueId=?;";
        }

        public override string SQL_UnknownLedgersFromBalances(int PeriodNumber) {
            // %d is the period column number: 5 yields "Unknown5 <> 0".
            string Script = "SELECT TOP 1 UniqueId FROM Balances WHERE Unknown%d <> 0;";
            return SysUtils.Format(Script, new object[] {
                PeriodNumber});
        }


        public override string SQL_UnknownLedgersFromBalances_FY_Cond(int PeriodNumber) {
            // Format fills only the column number. The ? for the year stays in the string for
            // binding at run time.
            string Script = "SELECT TOP 1 UniqueId FROM Balances WHERE Unknown%d <> 0 AND FinancialYearUniqueId=?;";
            return SysUtils.Format(Script, new object[] {
                PeriodNumber});
        }

        public override string SQL_AccountingObjectBalances() {
            // This is the same existence test as SQL_OpeningBalance, run against the
            // accounting-object balances.
            return "SELECT TOP 1 UniqueId FROM AccountingObjectBalances WHERE OpeningBalance <> 0;";
        }

        public override string SQL_AccountingObjectBalances_FY_Cond() {
            // The ? is the financial year UniqueId.
            return "SELECT TOP 1 UniqueId FROM AccountingObjectBalances WHERE OpeningBalance <> 0 AND FinancialYearUniqueId=?;";
        }

        public override string SQL_FYBalances() {
            // Matches a row for the year when opening balance plus all 54 period columns adds up
            // to nonzero. A row whose values cancel to zero is not matched.
            return "SELECT TOP 1 UniqueId FROM Balances WHERE  FinancialYearUniqueId = :FinancialYearUniqueId AND ((OpeningBalance+Credit1+Credit2+Credit3+Credit4+Credit5+Credit6+Credit7+Credit8+Credit9+Credit10+Credit11+Credit12+Credit13+Credit14+Credit15+Credit16+Credit17+Credit18+Debit1+Debit2+Debit3+Debit4+Debit5+Debit6+Debit7+Debit8+Debit9+Debit10+Debit11+Debit12+Debit13+Debit14+Debit15+Debit16+Debit17+Debit18+Unknown1+Unknown2+Unknown3+Unknown4+Unknown5+Unknown6+Unknown7+Unknown8+Unknown9+Unknown10+Unknown11+Unknown12+Unknown13+Unknown14+Unknown15+Unknown16+Unknown17+Unknown18) <> 0)";
        }

        public override string SQL_SelectUnknownFromBalances() {
            // Bound through :FinancialYearUniqueId and reports whether any Unknown column of the
            // year is set.
            return "Select Top 1 UniqueId FROM Balances WHERE FinancialYearUniqueId = :FinancialYearUniqueId AND (Unknown1<>0 OR Unknown2<>0 OR Unknown3<>0 OR Unknown4<>0 OR Unknown5<>0 OR Unknown6<>0 OR Unknown7<>0 OR Unknown8<>0 OR Unknown9<>0 OR Unknown10<>0 OR Unknown11<>0 OR Unknown12 OR Unknown13<>0 OR Unknown14<>0 OR Unknown15<>0 OR Unknown16<>0 OR Unknown17<>0 OR Unknown18<>0)";
        }

        public override string SQL_UpdateBalance() {
            // Format must supply three arguments, one for each %s, in Debit, Credit, Unknown
            // order. The bracketed names are bound in the order of the PARAMETERS list.
            return "PARAMETERS ANumberOfPeriods INTEGER,AFLedgerEntriesDebit CURRENCY, AFLedgerEntriesCredit CURRENCY, AFUnknownLedgerEntries CURRENCY, AUniqueId INTEGER; UPDATE BALANCES SET NumberOfPeriods = [ANumberOfPeriods], Debit%s = [AFLedgerEntriesDebit], Credit%s = [AFLedgerEntriesCredit], Unknown%s = [AFUnknownLedgerEntries] WHERE UniqueID=[AUniqueId]";
        }

        /// <summary>
        /// Removes TEMP_BALANCES. A SELECT ... INTO cannot create the table while it still exists,
        /// so this runs before Qry2 and again before Qry5.
        /// </summary>
        public override string SQL_AdjustBalanceForPeriod_Qry1() {
            return "DROP TABLE TEMP_BALANCES";
        }

        public override string SQL_AdjustBalanceForPeriod_Qry2() {
            // Creates TEMP_BALANCES holding each account's sum of positive amounts in one period,
            // chosen by year id and order number within the year.
            return "PARAMETERS AFinancialYear INTEGER, AOrderNumber INTEGER; SELECT Sum(LedgerEntries.Amount) AS SumOfAmount, LedgerEntries.AccountUniqueId AS AccountUniqueId, Periods.FinancialYearUniqueId AS FinancialYearUniqueId into TEMP_BALANCES FROM (Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId) INNER JOIN LedgerEntries  ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId WHERE (((LedgerEntries.Amount)>0) AND ((Periods.FinancialYearUniqueId)=  [AFinancialYear]) AND ((Periods.OrderNumberWithinFinancialYear)=[AOrderNumber])) GROUP BY LedgerEntries.AccountUniqueId, Periods.FinancialYearUniqueId";
        }

        public override string SQL_AdjustBalanceForPeriod_Qry3(int OrderNumInFinancialYear) {
            // Zeroes the Debit column for the whole year before Qry4 fills it. Qry4 updates only
            // rows that have a TEMP_BALANCES match, so without this step accounts with no entries
            // left in the period would keep stale sums.
            string Script = "PARAMETERS AFinancialYear INTEGER;UPDATE BALANCES SET BALANCES.Debit%d = 0  WHERE BALANCES.FinancialYearUniqueId=[AFinancialYear]";
            return SysUtils.Format(Script, new object[] {
                OrderNumInFinancialYear});
        }

        public override string SQL_AdjustBalanceForPeriod_Qry4(int OrderNumInFinancialYear) {
            // The inner join writes each temp sum into the Balances row with the same account and
            // year. The column number comes in separately from the AOrderNumber used in Qry2, and
            // the two must describe the same period.
            string Script = "UPDATE BALANCES INNER JOIN TEMP_BALANCES ON Balances.AccountUniqueId = TEMP_BALANCES.AccountUniqueId AND Balances.FinancialYearUniqueId = TEMP_BALANCES.FinancialYearUniqueId SET BALANCES.Debit%d = TEMP_BALANCES.SumOfAmount";
            return SysUtils.Format(Script, new object[] {
                OrderNumInFinancialYear});
        }

        public override string SQL_AdjustBalanceForPeriod_Qry5() {
            // This is the credit counterpart of Qry2. It selects negative amounts and needs
            // TEMP_BALANCES dropped again first.
            return "PARAMETERS AFinancialYear INTEGER, AOrderNumber INTEGER; SELECT Sum(LedgerEntries.Amount) AS SumOfAmount, LedgerEntries.AccountUniqueId AS AccountUniqueId, Periods.FinancialYearUniqueId AS FinancialYearUniqueId into TEMP_BALANCES FROM (Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId) INNER JOIN LedgerEntries  ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId WHERE (((LedgerEntries.Amount)<0) AND ((Periods.FinancialYearUniqueId)=  [AFinancialYear]) AND ((Periods.OrderNumberWithinFinancialYear)=[AOrderNumber])) GROUP BY LedgerEntries.AccountUniqueId, Periods.FinancialYearUniqueId";
        }

        public override string SQL_AdjustBalanceForPeriod_Qry6(int OrderNumInFinancialYear) {
            // Clears the Credit column for the year, for the same reason Qry3 clears Debit.
            string Script = "PARAMETERS AFinancialYear INTEGER;UPDATE BALANCES SET BALANCES.Credit%d = 0  WHERE BALANCES.FinancialYearUniqueId=[AFinancialYear]";
            return SysUtils.Format(Script, new object[] {
                OrderNumInFinancialYear});
        }

        public override string SQL_AdjustBalanceForPeriod_Qry7(int OrderNumInFinancialYear) {
            // Writes the negative sums from Qry5 into the chosen Credit column.
            string Script = "UPDATE BALANCES INNER JOIN TEMP_BALANCES ON Balances.AccountUniqueId = TEMP_BALANCES.AccountUniqueId AND Balances.FinancialYearUniqueId = TEMP_BALANCES.FinancialYearUniqueId SET BALANCES.Credit%d= TEMP_BALANCES.SumOfAmount";
            return SysUtils.Format(Script, new object[] {
                OrderNumInFinancialYear});
        }

        public override string SQLTemplateDefault() {
            // The three %s slots take the begin date literal, the end date literal and a
            // comma-separated list of account ids. Only periods lying wholly inside the range are
            // included.
            return "SELECT LedgerEntries.* FROM (Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId) INNER JOIN (Accounts INNER JOIN LedgerEntries ON Accounts.UniqueId = LedgerEntries.AccountUniqueId) ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId WHERE (((Periods.BeginDate)>=%s) AND ((Periods.EndDate)<=%s) AND ((Accounts.UniqueId) In (%s)))";
        }

        public override string SQLTemplateMeta() {
            // Same filter as SQLTemplateDefault, but it also returns the journal entry date, the
            // entry id and the journal id for each ledger entry.
            return "SELECT JournalEntries.JournalEntryDate, JournalEntries.JournalEntryId, Journals.JournalId, LedgerEntries.* FROM Journals INNER JOIN ((Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId) INNER JOIN (Accounts INNER JOIN LedgerEntries ON Accounts.UniqueId = LedgerEntries.AccountUniqueId) ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId) ON Journals.UniqueId = JournalEntries.JournalUniqueId WHERE (((Periods.BeginDate)>=%s) AND ((Periods.EndDate)<=%s) AND ((Accounts.UniqueId) In (%s)))";
        }

        public override string SQL_ModifyPeridoBalance(bool OpeningChanged) {
            // Both variants declare aOpening, so the same parameter list binds either way. Only
            // the first writes it into OpeningBalance. Each variant still needs three Format
            // arguments for its %s slots.
            if (OpeningChanged)
                return "PARAMETERS aOpening CURRENCY, aDebit CURRENCY, aCredit CURRENCY,aUnknown CURRENCY, aUniqueId INTEGER; UPDATE BALANCES SET OpeningBalance = aOpening, Debit%s = aDebit, Credit%s = aCredit, Unknown%s = aUnknown WHERE UniqueID=aUniqueId";
            else
                return "PARAMETERS aOpening CURRENCY, aDebit CURRENCY, aCredit CURRENCY,aUnknown CURRENCY, aUniqueId INTEGER; UPDATE BALANCES SET Debit%s = aDebit, Credit%s = aCredit, Unknown%s = aUnknown WHERE UniqueID=aUniqueId";
        }

        public override string SQL_UpdateOpeningBalances1() {
            // Sets the opening balance of year AYear1 to the AYear2 row's opening balance plus all
            // of that row's Credit, Debit and Unknown columns, for accounts whose AccountType is
            // 0.
            string Script = "PARAMETERS AYear1 INTEGER, AYear2 INTEGER;UPDATE (Balances INNER JOIN Balances AS Balances_1 ON Balances.AccountUniqueId = Balances_1.AccountUniqueId) INNER JOIN Accounts ON Balances.AccountUniqueId = Accounts.UniqueId SET Balances.OpeningBalance = Balances_1.OpeningBalance";
            int I = 0;
            // Runs for indices 0 through 17, 18 passes in all, so each field array must hold at
            // least 18 names. The do/while adds one credit, debit and unknown term per pass.
            do {
                Script = Script + " + Balances_1." + AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[I] + " + Balances_1." + AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[I] + " + Balances_1." + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[I];
                I++;
            }
            while (I != 18);
            Script = Script +
            " WHERE (Balances.FinancialYearUniqueId = [AYear1] AND " +
            " Balances_1.FinancialYearUniqueId = [AYear2] AND Accounts.AccountType =0)";
            return Script;
        }

        public override string SQL_UpdateOpeningBalances2(int PeriodIndex) {
            // Stores in Unknown column %d the gap between the AYear2 opening balance and the
            // AYear1 opening balance, for accounts of type 0.
            string Script = "PARAMETERS AYear1 INTEGER, AYear2 INTEGER;UPDATE (Balances INNER JOIN Balances AS Balances_1 ON Balances.AccountUniqueId = Balances_1.AccountUniqueId) INNER JOIN Accounts ON Balances.AccountUniqueId = Accounts.UniqueId SET Balances.Unknown%d = Balances_1.OpeningBalance-Balances.OpeningBalance WHERE (Balances.FinancialYearUniqueId = [AYear1] AND Balances_1.FinancialYearUniqueId = [AYear2] AND Accounts.AccountType =0)";
            return SysUtils.Format(Script, new object[] {
                PeriodIndex});
        }

        public override string SQL_UpdatePreviousPeriodUnknown(int PeriodIndex) {
            // %0:d reuses the first argument for both places, so PeriodIndex 3 gives "Unknown3 =
            // (Unknown3+aValue)".
            string Script = "PARAMETERS aUniqueId INTEGER, aValue FLOAT;UPDATE Balances SET Unknown%0:d = (Unknown%0:d+aValue) WHERE UniqueId = aUniqueId";
            return SysUtils.Format(Script, new object[] {
                PeriodIndex});
        }

        /// <summary>
        /// Gathers the Unknown values of the dropped trailing periods into the new last one. With
        /// current 10 and old 12, indices 9, 10 and 11 are summed into index 9. If old is not
        /// larger than current, the sum stays "0" and index current-1 is set to 0.
        /// </summary>
        public override string SQL_AdjustBalancesForEndPeriodChanges1(int CurrentPeriodCount, int OldPeriodCount) {
            string S2 = "PARAMETERS ANumberOfPeriods INTEGER, AYear INTEGER; UPDATE BALANCES SET NumberOfPeriods=[ANumberOfPeriods], ";
            string S3 = "0";
            int I = CurrentPeriodCount - 1;
            int Cnt = OldPeriodCount - 1;
            int J = I;
            // The loop runs from index current-1 through index old-1 inclusive and adds one
            // "+field" term for each index.
            if (Cnt >= J) {
                int iter = Cnt + 1;
                do {S3 = S3 + "+" + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[J];
                    J++;
                }while (J != iter);
            }
            S2 = S2 + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[CurrentPeriodCount - 1] + "=(" + S3 + ") ";
            S2 = S2 + " WHERE FinancialYearUniqueId=[AYear]";
            return S2;
        }

        /// <summary>
        /// Clears Unknown, Debit and Credit at array indices current through old-1. With current 10
        /// and old 12, indices 10 and 11 are set to 0. A triple is added only when old exceeds
        /// current.
        /// </summary>
        public override string SQL_AdjustBalancesForEndPeriodChanges2(int CurrentPeriodCount, int OldPeriodCount) {
            string S = "PARAMETERS AYear INTEGER; UPDATE BALANCES SET  ";
            string S1 = SysUtils.EmptyStr;
            int I = CurrentPeriodCount;
            int Cnt = OldPeriodCount - 1;
            int J = I;
            if (Cnt >= J) {
                int iter = Cnt + 1;
                do {
                    S1 = S1 + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[J] +
                        "=0," + AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[J] +
                        "=0," + AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[J] + "=0,";
                    J++;
                }while (J != iter);
            }
            // Cuts the trailing comma left by the last triple.
            S1 = StrUtils.LeftStr(S1, S1.Length - 1);
            S = S + S1 + " WHERE FinancialYearUniqueId=[AYear]";
            return S;
        }

        public override string SQL_AdjustBalancesForEndPeriodChanges3() {
            // Updates only the period count for the year and leaves every period column as it is.
            string S2 = "PARAMETERS ANumberOfPeriods INTEGER, AYear INTEGER; UPDATE BALANCES SET NumberOfPeriods=[ANumberOfPeriods] "+
                " WHERE FinancialYearUniqueId=[AYear]";
            return S2;
        }

        public override string SQL_AdjustBalancesForFirstPeriodChanges1(int DeltaPeriodsCount) {
            // Merges the first DeltaPeriodsCount+1 period columns into index 0 for Unknown, Debit
            // and Credit alike. With delta 2, index 0 receives 0+[0]+[1]+[2].
            string S2 = "PARAMETERS ANumberOfPeriods INTEGER, AYear INTEGER; UPDATE BALANCES SET NumberOfPeriods=[ANumberOfPeriods], ";
            string S3 = "0";
            string S4 = "0";
            string S5 = "0";
            int I = 0;
            int Cnt = DeltaPeriodsCount;
            int J = I;
            // Cnt is DeltaPeriodsCount itself, so the loop includes index delta. This is why
            // delta+1 columns are summed.
            if (Cnt >= J) {
                int iter = Cnt + 1;
                do {
                    int IndTemp = J;
                    S5 = S5 + "+" + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[IndTemp];
                    S4 = S4 + "+" + AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[IndTemp];
                    S3 = S3 + "+" + AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[IndTemp];
                    J++;
                }while (J != iter);
            }
            S2 = S2 + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[0] + "=(" + S5 + ") ," +
                AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[0] + "=(" + S4 +") ," +
                AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[0] + "=(" + S3 + ") ";
            S2 = S2 + " WHERE FinancialYearUniqueId=[AYear]";
            return S2;
        }

        public override string SQL_AdjustBalancesForFirstPeriodChanges2(int DeltaPeriodsCount, int CurrentPeriodCount, int OldPeriodCount) {
            string S2 = "PARAMETERS AYear INTEGER; UPDATE BALANCES SET ";
            // Moves each column down by delta, starting at delta+1 because earlier indices were
            // merged into index 0 by the previous query. With delta 2 and old 12, sources 3
            // through 11 land in 1 through 9.
            int I = DeltaPeriodsCount + 1;
            int Cnt = OldPeriodCount - 1;
            int J = I;
            if (Cnt >= J) {
                int iter1 = Cnt + 1;
                do {
                    S2 = S2 + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[J - DeltaPeriodsCount] + "=" + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[J] +
                        "," + AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[J - DeltaPeriodsCount] + "=" + AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[J] +
                        "," + AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[J - DeltaPeriodsCount] + "=" + AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[J] + ",";
                    J++;
                }while (J != iter1);
            }
            // Then zeroes every column from index current through the last index 17. With current
            // 10 this clears 10 through 17.
            J = CurrentPeriodCount;
            if (J <= 17) {
                int iter2 = 17 + 1;
                do {
                    S2 = S2 + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[J] + "=0," +
                        AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[J] + "=0," +
                        AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[J] + "=0,";
                    J++;
                }while (J != iter2);
            }
            // Cuts the trailing comma before the WHERE clause is appended.
            S2 = StrUtils.LeftStr(S2, S2.Length - 1);
            S2 = S2 + " WHERE FinancialYearUniqueId=[AYear]";
            return S2;
        }

        public override string SQL_AdjustBalancesForFirstPeriodChanges3(int DeltaPeriodsCount, int CurrentPeriodCount) {
            // Moves columns up by delta for periods added at the start. With delta 2 and current
            // 12, indices 0 and 1 become 0, and index J takes the value from J-2 for J from 2
            // through 11.
            string S2 = "PARAMETERS ANumberOfPeriods INTEGER, AYear INTEGER; UPDATE BALANCES SET NumberOfPeriods=[ANumberOfPeriods],  ";
            int I = 0;
            int Cnt = CurrentPeriodCount - 1;
            int J = I;
            if (Cnt >= J) {
                int iter = Cnt + 1;
                do {
                    // Any index below delta has no earlier source column, so it is zeroed.
                    if (J - DeltaPeriodsCount < 0)
                        S2 = S2 + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[J] + "=0," +
                            AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[J] + "=0," +
                            AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[J] + "=0,";
                    else
                        S2 = S2 + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[J] + "=" + AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[J - DeltaPeriodsCount] +
                        "," + AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[J] + "=" + AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[J - DeltaPeriodsCount] +
                        "," + AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[J] + "=" + AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[J - DeltaPeriodsCount] + ",";
                    J++;
                }while (J != iter);
            }
            S2 = StrUtils.LeftStr(S2, S2.Length - 1);
            S2 = S2 + " WHERE FinancialYearUniqueId=[AYear]";
            return S2;
        }

        public override string SQL_SearchLedgerData() {
            // The caller must replace <account_id_selector> before execution. The 23 ? markers are
            // positional. In each optional filter a leading boolean ? turns the filter off, and
            // the paired flags choose between a range, a minimum only or a maximum only, for
            // amounts and for journal entry ids alike. ALIKE matches with ANSI wildcards. CLng
            // makes the entry id comparisons numeric. Rows come out sorted by account id, entry
            // date and ledger entry id.
            return "SELECT j.UniqueId, j.JournalId, Q3.*, Accounts.AccountId "+
                "FROM (Journals j INNER JOIN ((SELECT je.UniqueId, je.JournalUniqueId, je.PeriodUniqueId, je.JournalEntryId, "+
                "je.JournalEntryText, je.JournalEntryDate, je.JournalEntryRegisteredDate, je.Cancelled, Q2.* "+
                "FROM JournalEntries je INNER JOIN ((SELECT Q1.*, ao.UniqueId, ao.AccountingObjectTypeUniqueId, ao.ObjectId, "+
                "ao.ObjectName FROM ((SELECT le.UniqueId, le.JournalEntryUniqueId, le.AccountUniqueId, le.LedgerEntryText, "+
                "le.Comment, le.LedgerEntryDate, le.Amount, LedgerEntryObjectAssociations.AccountingObjectUniqueId "+
                "FROM LedgerEntries le LEFT JOIN LedgerEntryObjectAssociations "+
                "ON le.UniqueId = LedgerEntryObjectAssociations.LedgerEntryUniqueId) AS Q1) LEFT JOIN  AccountingObjects ao "+
                "ON Q1.LedgerEntryObjectAssociations.AccountingObjectUniqueId = ao.UniqueId) AS Q2) ON je.UniqueId = Q2.Q1.le.JournalEntryUniqueId) AS Q3) "+
                "ON j.UniqueId = Q3.je.JournalUniqueId) INNER JOIN Accounts ON Q3.Q2.Q1.le.AccountUniqueId = Accounts.UniqueId "+
                "WHERE <account_id_selector> AND (? OR (? AND ((Q3.Q2.Q1.le.Amount >= ?) AND (Q3.Q2.Q1.le.Amount <= ?))) OR  (? AND "+
                "(Q3.Q2.Q1.le.Amount >= ?)) OR (? AND (Q3.Q2.Q1.le.Amount <= ?))) AND (? OR ((? <= Q3.je.JournalEntryDate) AND "+
                "(Q3.je.JournalEntryDate <= ?))) AND ((Q3.je.JournalEntryText ALIKE ?) OR (Q3.Q2.Q1.le.LedgerEntryText ALIKE ?)) "+
                "AND (? OR (? = j.JournalId)) AND (? OR (? AND ((CLng(Q3.je.JournalEntryId) >= ?) AND (CLng(Q3.je.JournalEntryId) <= ?))) "+
                "OR  (? AND (CLng(Q3.je.JournalEntryId) >= ?)) OR (? AND (CLng(Q3.je.JournalEntryId) <= ?))) ORDER BY Accounts.AccountId asc,"+
                " le.LedgerEntryDate asc, Q3.Q2.Q1.le.UniqueId;";
        }

        public override string SQL_GetLedgerEntriesUniqueIdsThatAreOkWithObjects() {
            // Returns ledger entries that are linked to the given accounting object (?) exactly
            // once. Entries with more than one association to that object fail the cnt = 1 test.
            return "SELECT LedgerEntryObjectAssociations.LedgerEntryUniqueId FROM (SELECT LedgerEntryObjectAssociations.LedgerEntryUniqueId, COUNT(*) AS cnt FROM (SELECT LedgerEntryObjectAssociations.LedgerEntryUniqueId, AccountingObjects.UniqueId FROM AccountingObjects INNER JOIN LedgerEntryObjectAssociations ON AccountingObjects.UniqueId = LedgerEntryObjectAssociations.AccountingObjectUniqueId WHERE (AccountingObjects.UniqueId = ?)) GROUP BY LedgerEntryObjectAssociations.LedgerEntryUniqueId) WHERE cnt = 1;";
        }

		/// <summary>
		/// Creates the database that the connection string points to, through DBClass.
		/// </summary>
		public override void PreCreateDatabase() {
			// Create the AccountsManager database.
			string conString = GetConnectionString("");
			DBClass.CreateDatabase(conString);
        }
    }
}
