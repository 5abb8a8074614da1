/*
 * In its constructor, reads every journal a TJournalQuery selects into an in-memory list. The
 * count and indexer members then serve that list without touching the database again.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMJournalUnit
{
    /// <summary>The journals a query selects, read when the list is made.</summary>
    [TUnitName("AmJournalUnit")]
    public class TJournalList : IJournalList
    {
        internal readonly List<IJournal> FItems = new List<IJournal>();

        public TJournalList(IAccountsManager AAccountsManager, IJournalQuery AQuery, TAccountsDatabase DB)
        {
            // AQuery must be a TJournalQuery. A null or empty JournalId selects all journals,
            // sorted by UniqueId only when the order was set to joUniqueIdAsc; otherwise,
            // including when no order was set, they are sorted by JournalId.
            string JournalId = ((TJournalQuery)AQuery).JournalId ?? "";
            DbDataReader Reader = JournalId == ""
                ? DB.InitDataReader(((TJournalQuery)AQuery).FSortOrder == TJournalSortOrder.joUniqueIdAsc ? "SELECT * FROM Journals ORDER BY UniqueId" : "SELECT * FROM Journals ORDER BY JournalId")
                : DB.InitDataReader("SELECT * FROM Journals WHERE JournalId = ?", JournalId);
            try
            {
                while (Reader.Read())
                    FItems.Add(new TJournal(DB, Reader));
            }
            finally
            {
                // Closed in finally so the reader is released even when reading a row throws.
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        public IJournal this[int Index] { get { return FItems[Index]; } }
        public int GetCount() { return FItems.Count; }
        public IJournal GetJournal(int Index) { return FItems[Index]; }
    }
}
