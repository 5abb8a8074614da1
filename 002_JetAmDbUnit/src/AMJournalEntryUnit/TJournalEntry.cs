/*
 * Holds one JournalEntries row in memory and stores, deletes and looks up such rows. A FUniqueId
 * of -1 marks an entry that is not stored yet; AddOrModify inserts it and gives it an id, while
 * Delete and Cancel do nothing to the database for it. When a stored entry's date moves it to
 * another period, AddOrModify takes its ledger entries' amounts off the balances before the row is
 * updated and puts them back afterwards. This order matters because the balance code reads each
 * ledger entry's period from the stored JournalEntries row at the time it runs. Delete takes the
 * amounts off for the same reason before it removes the row.
 */
using System;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMJournalEntryUnit
{
    /// <summary>
    /// A journal entry (a row of JournalEntries) in a journal and a period: the one holding its date. Its origin is the unknown one (0) unless set. A new entry has UniqueId -1.
    /// </summary>
    [TUnitName("AMJournalEntryUnit")]
    public partial class TJournalEntry : IJournalEntry
    {
        /// <summary>
        /// Stays -1 until AddOrModify inserts the row. Cancel, Delete and
        /// CancelButDeleteIfLast_WillDelete use -1 to tell that the entry has not been stored.
        /// </summary>
        internal int FUniqueId = -1;
        /// <summary>
        /// Never set by a setter; AddOrModify derives it from the entry date each time it stores
        /// the entry.
        /// </summary>
        internal int FPeriodUniqueId = -1;
        internal int FJournalUniqueId = -1;
        internal int FJournalEntryOriginUniqueId;
        internal string FJournalEntryId = "";
        internal string FJournalEntryOriginalId = "";
        internal string FJournalEntryText = "";
        /// <summary>
        /// The date must fall inside some period, or AddOrModify throws before anything is written.
        /// </summary>
        internal TDateTime FJournalEntryDate;
        /// <summary>
        /// Zero means not set; AddOrModify fills in today's date.
        /// </summary>
        internal TDateTime FJournalEntryRegisteredDate;
        internal string FJournalEntrySignature = "";
        internal bool FCancelled;

        /// <summary>
        /// With a null reader this builds a new, unstored entry that keeps the field defaults.
        /// Otherwise the reader must already be positioned on a JournalEntries row, whose columns
        /// are copied into the fields.
        /// </summary>
        public TJournalEntry(TAccountsDatabase ADB, DbDataReader AReader)
        {
            if (AReader != null)
            {
                FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
                FPeriodUniqueId = TAccountsDatabase.ReadInt(AReader, "PeriodUniqueId");
                FJournalUniqueId = TAccountsDatabase.ReadInt(AReader, "JournalUniqueId");
                FJournalEntryOriginUniqueId = TAccountsDatabase.ReadInt(AReader, "JournalEntryOriginUniqueId");
                FJournalEntryId = TAccountsDatabase.ReadString(AReader, "JournalEntryId");
                FJournalEntryOriginalId = TAccountsDatabase.ReadString(AReader, "JournalEntryOriginalId");
                FJournalEntryText = TAccountsDatabase.ReadString(AReader, "JournalEntryText");
                FJournalEntryDate = TAccountsDatabase.ReadDate(AReader, "JournalEntryDate");
                FJournalEntryRegisteredDate = TAccountsDatabase.ReadDate(AReader, "JournalEntryRegisteredDate");
                FJournalEntrySignature = TAccountsDatabase.ReadString(AReader, "JournalEntrySignature");
                FCancelled = TAccountsDatabase.ReadBool(AReader, "Cancelled");
            }
        }

        public int UniqueId { get { return FUniqueId; } }
        public int PeriodUniqueId { get { return FPeriodUniqueId; } }
        /// <summary>
        /// The JournalUniqueId property and SetJournalUniqueId both write the same field.
        /// </summary>
        public int JournalUniqueId { get { return FJournalUniqueId; } set { FJournalUniqueId = value; } }
        public string JournalEntryOriginalId { get { return FJournalEntryOriginalId; } set { FJournalEntryOriginalId = value; } }
        public TDateTime JournalEntryRegisteredDate { get { return FJournalEntryRegisteredDate; } set { FJournalEntryRegisteredDate = value; } }
        public string JournalEntrySignature { get { return FJournalEntrySignature; } set { FJournalEntrySignature = value; } }

        public int GetUniqueId() { return FUniqueId; }
        public string GetJournalEntryId() { return FJournalEntryId; }
        public void SetJournalEntryId(string Value) { FJournalEntryId = Value; }
        public string GetJournalEntryText() { return FJournalEntryText; }
        public void SetJournalEntryText(string Value) { FJournalEntryText = Value; }
        public TDateTime GetJournalEntryDate() { return FJournalEntryDate; }
        public void SetJournalEntryDate(TDateTime Value) { FJournalEntryDate = Value; }
        public bool GetCancelled() { return FCancelled; }
        public void SetJournalUniqueId(int Value) { FJournalUniqueId = Value; }
        public void SetJournalEntryOriginUniqueId(int Value) { FJournalEntryOriginUniqueId = Value; }
        public int GetJournalUniqueId() { return FJournalUniqueId; }
        public int GetJournalEntryOriginUniqueId() { return FJournalEntryOriginUniqueId; }

        /// <summary>The UniqueId of the period holding ADate; a date in no period is refused.</summary>
        public static int PeriodUniqueIdOfDate(TAccountsDatabase DB, TDateTime ADate)
        {
            // Compares only the date part, so a date whose time of day falls on a period's EndDate
            // still matches that period.
            DateTime Day = ((DateTime)ADate).Date;
            DbDataReader Reader = DB.InitDataReader("SELECT UniqueId FROM Periods WHERE BeginDate <= ? AND EndDate >= ?", Day, Day);
            try
            {
                // If more than one period holds the day, the first row read is returned; the query
                // sets no order.
                if (Reader.Read())
                    return TAccountsDatabase.ReadInt(Reader, "UniqueId");
            }
            finally
            {
                // The finally block closes the reader on the return path as well.
                Reader.Close();
                Reader.Dispose();
            }
            // Reached only when no period row holds the day.
            throw new Exception("No period holds the date " + Day.ToString("yyyy-MM-dd") + ".");
        }

        /// <summary>
        /// Stores a new journal entry or a stored one's fields. An entry whose date moved it to another period takes its
        /// ledger entries' amounts along in the balances.
        /// </summary>
        public static void AddOrModify(IJournalEntry AJournalEntry, TAccountsDatabase DB)
        {
            TJournalEntry Entry = (TJournalEntry)AJournalEntry;
            // The period is resolved first, so a date that lies in no period throws before any row
            // or balance is changed.
            int PeriodId = PeriodUniqueIdOfDate(DB, Entry.FJournalEntryDate);
            if ((double)Entry.FJournalEntryRegisteredDate == 0)
                Entry.FJournalEntryRegisteredDate = DateTime.Today;
            if (Entry.FUniqueId == -1)
            {
                // The new id is assigned to the entry only after the INSERT succeeds, so a failed
                // insert leaves the entry unstored at -1.
                int NewId = DB.NextUniqueId("JournalEntries");
                DB.ExecuteNonQueryCommand("INSERT INTO JournalEntries (UniqueId, PeriodUniqueId, JournalUniqueId, JournalEntryOriginUniqueId, JournalEntryId, JournalEntryOriginalId, JournalEntryText, JournalEntryDate, JournalEntryRegisteredDate, JournalEntrySignature, Cancelled) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    NewId, PeriodId, Entry.FJournalUniqueId, Entry.FJournalEntryOriginUniqueId, Entry.FJournalEntryId, Entry.FJournalEntryOriginalId, Entry.FJournalEntryText,
                    Entry.FJournalEntryDate, Entry.FJournalEntryRegisteredDate, Entry.FJournalEntrySignature, Entry.FCancelled);
                Entry.FUniqueId = NewId;
            }
            else
            {
                // Selects this entry's ledger entries, with the entry's UniqueId as the one
                // parameter.
                string Own = "SELECT * FROM LedgerEntries WHERE JournalEntryUniqueId = ?";
                // Compares the period stored in the row with the period the entry's date now falls
                // in.
                bool Moved = DB.ExecuteIntScalar("SELECT PeriodUniqueId FROM JournalEntries WHERE UniqueId = ?", Entry.FUniqueId) != PeriodId;
                // Runs before the UPDATE, while the row still holds the old period, so the amounts
                // are taken off the old period's balances.
                if (Moved)
                    AMLedgerEntryUnit.TLedgerEntry.TakeOffBalances(DB, Own, Entry.FUniqueId);
                DB.ExecuteNonQueryCommand("UPDATE JournalEntries SET PeriodUniqueId = ?, JournalUniqueId = ?, JournalEntryOriginUniqueId = ?, JournalEntryId = ?, JournalEntryOriginalId = ?, JournalEntryText = ?, JournalEntryDate = ?, JournalEntryRegisteredDate = ?, JournalEntrySignature = ?, Cancelled = ? WHERE UniqueId = ?",
                    PeriodId, Entry.FJournalUniqueId, Entry.FJournalEntryOriginUniqueId, Entry.FJournalEntryId, Entry.FJournalEntryOriginalId, Entry.FJournalEntryText,
                    Entry.FJournalEntryDate, Entry.FJournalEntryRegisteredDate, Entry.FJournalEntrySignature, Entry.FCancelled, Entry.FUniqueId);
                // After the UPDATE the same lookup finds the new period. For example, a ledger
                // amount of 100 moved from period A to period B lowers A's debit by 100 and raises
                // B's debit by 100.
                if (Moved)
                    AMLedgerEntryUnit.TLedgerEntry.PutOnBalances(DB, Own, Entry.FUniqueId);
            }
            // Keeps the in-memory period in step with the period just written to the row.
            Entry.FPeriodUniqueId = PeriodId;
        }

        /// <summary>Deletes the journal entry and its ledger entries, their amounts taken off the balances.</summary>
        public static void Delete(IJournalEntry AJournalEntry, TAccountsDatabase DB)
        {
            // An entry that was never stored needs no work in the database.
            if (AJournalEntry.GetUniqueId() == -1)
                return;
            // Has to run before the row is deleted, because the balance code looks up each ledger
            // entry's period through this JournalEntries row.
            AMLedgerEntryUnit.TLedgerEntry.TakeOffBalances(DB, "SELECT * FROM LedgerEntries WHERE JournalEntryUniqueId = ?", AJournalEntry.GetUniqueId());
            DB.ExecuteNonQueryCommand("DELETE FROM JournalEntries WHERE UniqueId = ?", AJournalEntry.GetUniqueId());
        }

        /// <summary>
        /// Looks up the entry by journal id, entry id and financial year; if no entry matches,
        /// nothing happens.
        /// </summary>
        public static void Delete(string AJournalId, string AJournalEntryId, int AFinancialYearUniqueId, TAccountsDatabase DB)
        {
            IJournalEntry Entry = GetJournalEntry(AJournalId, AJournalEntryId, AFinancialYearUniqueId, DB);
            if (Entry != null)
                Delete(Entry, DB);
        }

        /// <summary>The journal entry AJournalEntryId of the journal AJournalId in the year, or null.</summary>
        public static IJournalEntry GetJournalEntry(string AJournalId, string AJournalEntryId, int AFinancialYearUniqueId, TAccountsDatabase DB)
        {
            // The financial year comes from the entry's period, so the query joins Periods as well
            // as Journals.
            DbDataReader Reader = DB.InitDataReader("SELECT JournalEntries.* FROM (JournalEntries INNER JOIN Journals ON Journals.UniqueId = JournalEntries.JournalUniqueId) INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId WHERE Journals.JournalId = ? AND JournalEntries.JournalEntryId = ? AND Periods.FinancialYearUniqueId = ?",
                AJournalId, AJournalEntryId, AFinancialYearUniqueId);
            try
            {
                // Returns only the first matching row, or null when no row matches.
                return Reader.Read() ? new TJournalEntry(DB, Reader) : null;
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
        }
    }
}
