/*
 * Walks an account list report as a forward-only cursor, one ledger entry per call. The first call
 * reads the ordered UniqueIds of every matching ledger entry. Each call then loads the next ledger
 * entry, its journal entry and its journal by id. GetNextLedgerEntry runs the work through the
 * worker thread's ExecuteDelegate and returns the journal and journal entry that the helper holds
 * afterwards. FLedgerEntryIds, FNext and FJournals persist between calls, so the report moves in
 * one direction only.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AccountListReportUnit
{
    /// <summary>
    /// An account list report over the accounts database, on the manager's database thread (the accounts manager's
    /// GetAccountListReport): the ledger entries of the query's financial year (every year when none is set), account by
    /// account in account id order, each account's entries by date, each with its journal and journal entry.
    /// </summary>
    [TUnitName("AccountListReportUnit")]
    public class TAccountListReport : IAccountListReport
    {
        readonly TAccountListReportQuery FQuery;
        readonly TAccountsDatabase FDB;
        readonly AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThread FWorkerThread;
        /// <summary>
        /// Journals already read, by UniqueId, so each journal is queried at most once per report.
        /// </summary>
        readonly Dictionary<int, IJournal> FJournals = new Dictionary<int, IJournal>();
        /// <summary>
        /// Null until the first GetNextLedgerEntry_ call, then filled once and never re-read.
        /// </summary>
        List<int> FLedgerEntryIds;
        /// <summary>
        /// Index into FLedgerEntryIds of the entry the next call returns.
        /// </summary>
        int FNext;

        public TAccountListReport(IAccountListReportQuery AQuery, TAccountsDatabase DB, AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThread AWorkerThread)
        {
            FQuery = (TAccountListReportQuery)AQuery;
            FDB = DB;
            FWorkerThread = AWorkerThread;
        }

        /// <summary>The report's next ledger entry with its journal and journal entry; nil after the last.</summary>
        public ILedgerEntry GetNextLedgerEntry(out IJournal Journal, out IJournalEntry JournalEntry)
        {
            TGetNextLedgerEntryHelper Helper = new TGetNextLedgerEntryHelper(this);
            // The database work runs on the worker thread; the out values come back through the
            // helper's fields after ExecuteDelegate returns.
            ILedgerEntry Result = (ILedgerEntry)FWorkerThread.ExecuteDelegate(new TCallDB(Helper.GetNextLedgerEntry), null);
            Journal = Helper.Journal;
            JournalEntry = Helper.JournalEntry;
            return Result;
        }

        /// <summary>
        /// Each call advances FNext by one. After the last id it returns null, with Journal and
        /// JournalEntry both null.
        /// </summary>
        internal object GetNextLedgerEntry_(out IJournal Journal, out IJournalEntry JournalEntry)
        {
            Journal = null;
            JournalEntry = null;
            if (FLedgerEntryIds == null)
                FLedgerEntryIds = ReadIds(FDB.InitDataReader(
                    "SELECT LedgerEntries.UniqueId FROM ((LedgerEntries INNER JOIN Accounts ON Accounts.UniqueId = LedgerEntries.AccountUniqueId) " +
                    "INNER JOIN JournalEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId) " +
                    "INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId WHERE ? = -1 OR Periods.FinancialYearUniqueId = ? " +
                    "ORDER BY Accounts.AccountId, LedgerEntries.LedgerEntryDate, JournalEntries.UniqueId, LedgerEntries.OrderNumberWithinJournalEntry",
                    FQuery.FinancialYearUniqueId, FQuery.FinancialYearUniqueId));
            // Once the ids run out, this and every later call return null.
            if (FNext >= FLedgerEntryIds.Count)
                return null;
            AMLedgerEntryUnit.TLedgerEntry LedgerEntry = null;
            // FNext++ moves the cursor before the row is read, so the next call takes the
            // following id.
            DbDataReader Reader = FDB.InitDataReader("SELECT * FROM LedgerEntries WHERE UniqueId = ?", FLedgerEntryIds[FNext++]);
            try
            {
                if (Reader.Read())
                    LedgerEntry = new AMLedgerEntryUnit.TLedgerEntry(FDB, Reader, null);
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
            // The journal entry is read for every ledger entry, with no cache.
            Reader = FDB.InitDataReader("SELECT * FROM JournalEntries WHERE UniqueId = ?", LedgerEntry.JournalEntryUniqueId);
            try
            {
                if (Reader.Read())
                    JournalEntry = new AMJournalEntryUnit.TJournalEntry(FDB, Reader);
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
            int JournalUniqueId = JournalEntry.GetJournalUniqueId();
            // Only a journal not yet in FJournals costs a query.
            if (!FJournals.TryGetValue(JournalUniqueId, out Journal))
            {
                Reader = FDB.InitDataReader("SELECT * FROM Journals WHERE UniqueId = ?", JournalUniqueId);
                try
                {
                    if (Reader.Read())
                        Journal = new AMJournalUnit.TJournal(FDB, Reader);
                }
                finally
                {
                    Reader.Close();
                    Reader.Dispose();
                }
                FJournals[JournalUniqueId] = Journal;
            }
            return LedgerEntry;
        }

        static List<int> ReadIds(DbDataReader Reader)
        {
            List<int> Result = new List<int>();
            try
            {
                while (Reader.Read())
                    Result.Add(Reader.GetInt32(0));
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
            return Result;
        }
    }
}
