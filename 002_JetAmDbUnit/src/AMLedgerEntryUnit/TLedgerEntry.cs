/*
 * Holds one LedgerEntries row in memory and keeps the Balances table in step with stored amounts.
 * AddOrModify and Delete change the row, and MoveBalances and AddToBalance adjust the account's
 * Balances row for the year of the period involved. AddToBalance finds the period's year and its
 * order number within the year, picks the Debit/Credit/Unknown columns numbered Order + 1, reads
 * their current values, adds or subtracts the amount, and writes the values back through the
 * database's SQL_UpdateBalance template. TakeOffBalances and PutOnBalances let TJournalEntry move
 * or remove the amounts of all the ledger entries of a journal entry.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace AMLedgerEntryUnit
{
    /// <summary>
    /// A ledger entry (a row of LedgerEntries) of a journal entry: an amount on an account, a debit when positive, a
    /// credit when negative. Storing, changing or deleting it keeps the account's Balances row of the period's year in
    /// step (the Debit/Credit column of the period's number). A new ledger entry has UniqueId -1.
    /// </summary>
    [TUnitName("AMLedgerEntryUnit")]
    public class TLedgerEntry : ILedgerEntry
    {
        /// <summary>
        /// Stays -1 until AddOrModify inserts the row; Delete does nothing to the database for -1.
        /// </summary>
        internal int FUniqueId = -1;
        internal int FOrderNumberWithinJournalEntry;
        internal int FJournalEntryUniqueId = -1;
        internal int FAccountUniqueId = -1;
        internal string FLedgerEntryText = "";
        internal TDateTime FLedgerEntryDate;
        /// <summary>
        /// The sign chooses the side: a positive amount goes to the Debit column, a negative one to
        /// the Credit column.
        /// </summary>
        internal Currency FAmount;
        internal string FLedgerEntrySignature = "";
        internal int FLedgerEntryStatus;
        internal Currency FQuantity;

        /// <summary>
        /// With a null reader this builds a new, unstored ledger entry; otherwise the reader must
        /// be positioned on a LedgerEntries row.
        /// </summary>
        public TLedgerEntry(TAccountsDatabase ADB, DbDataReader AReader, object AFieldHelper)
        {
            if (AReader != null)
            {
                FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
                FOrderNumberWithinJournalEntry = TAccountsDatabase.ReadInt(AReader, "OrderNumberWithinJournalEntry");
                FJournalEntryUniqueId = TAccountsDatabase.ReadInt(AReader, "JournalEntryUniqueId");
                FAccountUniqueId = TAccountsDatabase.ReadInt(AReader, "AccountUniqueId");
                FLedgerEntryText = TAccountsDatabase.ReadString(AReader, "LedgerEntryText");
                FLedgerEntryDate = TAccountsDatabase.ReadDate(AReader, "LedgerEntryDate");
                FAmount = TAccountsDatabase.ReadCurrency(AReader, "Amount");
                FLedgerEntrySignature = TAccountsDatabase.ReadString(AReader, "LedgerEntrySignature");
                FLedgerEntryStatus = TAccountsDatabase.ReadInt(AReader, "LedgerEntryStatus");
                FQuantity = TAccountsDatabase.ReadCurrency(AReader, "Quantity");
            }
        }

        public int UniqueId { get { return FUniqueId; } }
        public int JournalEntryUniqueId { get { return FJournalEntryUniqueId; } set { FJournalEntryUniqueId = value; } }
        public int OrderNumberWithinJournalEntry { get { return FOrderNumberWithinJournalEntry; } }
        public Currency Quantity { get { return FQuantity; } set { FQuantity = value; } }

        public int GetAccountUniqueId() { return FAccountUniqueId; }
        public void SetAccountUniqueId(int Value) { FAccountUniqueId = Value; }
        public void SetOrderNumberWithinJournalEntry(int Value) { FOrderNumberWithinJournalEntry = Value; }
        public string GetLedgerEntryText() { return FLedgerEntryText; }
        public void SetLedgerEntryText(string Value) { FLedgerEntryText = Value; }
        public TDateTime GetLedgerEntryDate() { return FLedgerEntryDate; }
        public void SetLedgerEntryDate(TDateTime Value) { FLedgerEntryDate = Value; }
        public Currency GetAmount() { return FAmount; }
        public void SetAmount(Currency Value) { FAmount = Value; }

        /// <summary>
        /// Stores a new ledger entry or a stored one's fields; the balances lose the stored amount and gain the new one.
        /// APeriodUniqueId -1: the journal entry's period.
        /// </summary>
        public static void AddOrModify(ILedgerEntry ALedgerEntry, TAccountsDatabase DB, int APeriodUniqueId)
        {
            TLedgerEntry Entry = (TLedgerEntry)ALedgerEntry;
            // -1 means the period is read from the stored JournalEntries row of this ledger
            // entry's journal entry.
            int PeriodId = APeriodUniqueId != -1 ? APeriodUniqueId
                : DB.ExecuteIntScalar("SELECT PeriodUniqueId FROM JournalEntries WHERE UniqueId = ?", Entry.FJournalEntryUniqueId);
            // A zero date is filled with the journal entry's date when that row exists; otherwise
            // it stays zero. The COUNT check comes first so JournalEntryDate reads only a row that
            // exists.
            if ((double)Entry.FLedgerEntryDate == 0)
                Entry.FLedgerEntryDate = DB.ExecuteIntScalar("SELECT COUNT(*) FROM JournalEntries WHERE UniqueId = ?", Entry.FJournalEntryUniqueId) == 0
                    ? Entry.FLedgerEntryDate : JournalEntryDate(DB, Entry.FJournalEntryUniqueId);
            // Within the caller's transaction (the accounts manager's BeginTrans) the work is part of it.
            bool OwnTransaction = !DB.InTransaction();
            // A transaction is opened only when none is running, and only that own transaction is
            // committed or rolled back here.
            if (OwnTransaction)
                DB.BeginTrans();
            try
            {
                // A new row has no stored amount on the balances, so nothing is taken off before
                // the insert.
                if (Entry.FUniqueId == -1)
                {
                    int NewId = DB.NextUniqueId("LedgerEntries");
                    DB.ExecuteNonQueryCommand("INSERT INTO LedgerEntries (UniqueId, OrderNumberWithinJournalEntry, JournalEntryUniqueId, AccountUniqueId, LedgerEntryText, LedgerEntryDate, Amount, LedgerEntrySignature, LedgerEntryStatus, Quantity) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        NewId, Entry.FOrderNumberWithinJournalEntry, Entry.FJournalEntryUniqueId, Entry.FAccountUniqueId, Entry.FLedgerEntryText, Entry.FLedgerEntryDate,
                        Entry.FAmount, Entry.FLedgerEntrySignature, Entry.FLedgerEntryStatus, Entry.FQuantity);
                    Entry.FUniqueId = NewId;
                }
                else
                {
                    // Takes off the amount that is stored now, under the stored account and the
                    // stored journal entry's period, before the UPDATE replaces them.
                    TakeOffBalances(DB, "SELECT * FROM LedgerEntries WHERE UniqueId = ?", Entry.FUniqueId);
                    DB.ExecuteNonQueryCommand("UPDATE LedgerEntries SET OrderNumberWithinJournalEntry = ?, JournalEntryUniqueId = ?, AccountUniqueId = ?, LedgerEntryText = ?, LedgerEntryDate = ?, Amount = ?, LedgerEntrySignature = ?, LedgerEntryStatus = ?, Quantity = ? WHERE UniqueId = ?",
                        Entry.FOrderNumberWithinJournalEntry, Entry.FJournalEntryUniqueId, Entry.FAccountUniqueId, Entry.FLedgerEntryText, Entry.FLedgerEntryDate,
                        Entry.FAmount, Entry.FLedgerEntrySignature, Entry.FLedgerEntryStatus, Entry.FQuantity, Entry.FUniqueId);
                }
                // Adds the new amount to the account's balance in PeriodId. For example, a stored
                // 100 changed to -40 first lowers the debit by 100 and then adds -40 to the
                // credit, because the credit column holds negative sums.
                AddToBalance(DB, Entry.FAccountUniqueId, PeriodId, Entry.FAmount, false);
                if (OwnTransaction)
                    DB.Commit();
            }
            catch
            {
                // The exception is rethrown in either case, so a caller's own transaction can roll
                // back too.
                if (OwnTransaction)
                    DB.RollbackTrans();
                throw;
            }
        }

        /// <summary>Deletes the ledger entry, its amount taken off the balance.</summary>
        public static void Delete(ILedgerEntry ALedgerEntry, TAccountsDatabase DB)
        {
            TLedgerEntry Entry = (TLedgerEntry)ALedgerEntry;
            if (Entry.FUniqueId == -1)
                return;
            // Has to run before the DELETE, because MoveBalances reads the stored row to learn its
            // account and amount.
            TakeOffBalances(DB, "SELECT * FROM LedgerEntries WHERE UniqueId = ?", Entry.FUniqueId);
            DB.ExecuteNonQueryCommand("DELETE FROM LedgerEntries WHERE UniqueId = ?", Entry.FUniqueId);
        }

        /// <summary>
        /// Reads the date from the first row; AddOrModify calls this only after it has counted that
        /// the row exists.
        /// </summary>
        static TDateTime JournalEntryDate(TAccountsDatabase DB, int AJournalEntryUniqueId)
        {
            DbDataReader Reader = DB.InitDataReader("SELECT JournalEntryDate FROM JournalEntries WHERE UniqueId = ?", AJournalEntryUniqueId);
            try
            {
                Reader.Read();
                return TAccountsDatabase.ReadDate(Reader, "JournalEntryDate");
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
        }

        /// <summary>Takes the stored amounts of the ledger entries ASQL selects (one parameter) off their balances.</summary>
        public static void TakeOffBalances(TAccountsDatabase DB, string ASQL, int AParam)
        {
            MoveBalances(DB, ASQL, AParam, true);
        }

        /// <summary>Puts the stored amounts of the ledger entries ASQL selects (one parameter) on their balances.</summary>
        public static void PutOnBalances(TAccountsDatabase DB, string ASQL, int AParam)
        {
            MoveBalances(DB, ASQL, AParam, false);
        }

        /// <summary>
        /// Loads all the selected rows first and closes the reader, so no balance update runs while
        /// the reader is still open.
        /// </summary>
        static void MoveBalances(TAccountsDatabase DB, string ASQL, int AParam, bool ATakeOff)
        {
            List<TLedgerEntry> Entries = new List<TLedgerEntry>();
            DbDataReader Reader = DB.InitDataReader(ASQL, AParam);
            try
            {
                while (Reader.Read())
                    Entries.Add(new TLedgerEntry(DB, Reader, null));
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
            foreach (TLedgerEntry Entry in Entries)
            {
                // Uses the period that the journal entry's row holds at this moment. This is why
                // TJournalEntry.AddOrModify takes amounts off before its UPDATE and puts them back
                // after it.
                int PeriodId = DB.ExecuteIntScalar("SELECT PeriodUniqueId FROM JournalEntries WHERE UniqueId = ?", Entry.FJournalEntryUniqueId);
                AddToBalance(DB, Entry.FAccountUniqueId, PeriodId, Entry.FAmount, ATakeOff);
            }
        }

        /// <summary>
        /// Adds AAmount to (ATakeOff: takes it off) the debit (positive) or credit (negative) of the account's balance in the
        /// period; the year's Balances row is made (opening 0) when the account has none.
        /// </summary>
        public static void AddToBalance(TAccountsDatabase DB, int AAccountUniqueId, int APeriodUniqueId, Currency AAmount, bool ATakeOff)
        {
            // A zero amount changes nothing, and no Balances row is created for it.
            if ((decimal)AAmount == 0m)
                return;
            int YearId, Order;
            DbDataReader Reader = DB.InitDataReader("SELECT FinancialYearUniqueId, OrderNumberWithinFinancialYear FROM Periods WHERE UniqueId = ?", APeriodUniqueId);
            try
            {
                if (!Reader.Read())
                    throw new Exception("The ledger entry's period does not exist.");
                YearId = TAccountsDatabase.ReadInt(Reader, "FinancialYearUniqueId");
                Order = TAccountsDatabase.ReadInt(Reader, "OrderNumberWithinFinancialYear");
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
            // The column number is the period's order number plus one; a period with
            // OrderNumberWithinFinancialYear 0 uses Debit1, Credit1 and Unknown1.
            string Column = (Order + 1).ToString();
            // The year's number of periods is passed as the first parameter of the update
            // template.
            int NumberOfPeriods = DB.ExecuteIntScalar("SELECT COUNT(*) FROM Periods WHERE FinancialYearUniqueId = ?", YearId);
            // -1 means the account has no Balances row for this year yet; the values then start at
            // 0.
            int BalanceId = -1;
            decimal Debit = 0m, Credit = 0m, Unknown = 0m;
            Reader = DB.InitDataReader("SELECT * FROM Balances WHERE FinancialYearUniqueId = ? AND AccountUniqueId = ?", YearId, AAccountUniqueId);
            try
            {
                if (Reader.Read())
                {
                    BalanceId = TAccountsDatabase.ReadInt(Reader, "UniqueId");
                    Debit = TAccountsDatabase.ReadCurrency(Reader, "Debit" + Column);
                    Credit = TAccountsDatabase.ReadCurrency(Reader, "Credit" + Column);
                    Unknown = TAccountsDatabase.ReadCurrency(Reader, "Unknown" + Column);
                }
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
            if (BalanceId == -1)
                BalanceId = AMBalanceUnit.TBalance.AddBalanceRow(DB, YearId, AAccountUniqueId);
            decimal Change = ATakeOff ? -(decimal)AAmount : (decimal)AAmount;
            // The side is chosen by the sign of AAmount, not of Change, so taking off an amount
            // reverses it on the same side. Taking off 50 lowers the debit by 50; taking off -30
            // adds 30 to the credit, moving it back toward zero.
            if ((decimal)AAmount > 0m)
                Debit += Change;
            else
                Credit += Change;
            // The column number is put into the template three times. The parameters are
            // NumberOfPeriods, Debit, Credit, Unknown and BalanceId in that order, and Unknown is
            // written back unchanged.
            DB.ExecuteNonQueryCommand(SysUtils.Format(DB.AmDb.SQL_UpdateBalance(), new object[] { Column, Column, Column }),
                NumberOfPeriods, Debit, Credit, Unknown, BalanceId);
        }
    }
}
