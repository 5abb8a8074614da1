/*
 * Reads every row that a journal-entry query selects into FItems when the list is constructed.
 * After that the list is only read, by index, and later changes in the database do not show up in
 * it.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMJournalEntryUnit
{
    /// <summary>The journal entries a query selects, read when the list is made.</summary>
    [TUnitName("AMJournalEntryUnit")]
    public class TJournalEntryList : IJournalEntryList
    {
        internal readonly List<IJournalEntry> FItems = new List<IJournalEntry>();

        public TJournalEntryList(IAccountsManager AAccountsManager, IJournalEntryQuery AQuery, TAccountsDatabase DB)
        {
            List<object> Params = new List<object>();
            // GetSQL adds its parameters to Params in the order of its placeholders, so the array
            // matches the command. The cast requires AQuery to be a TJournalEntryQuery.
            DbDataReader Reader = DB.InitDataReader(((TJournalEntryQuery)AQuery).GetSQL(Params), Params.ToArray());
            try
            {
                while (Reader.Read())
                    FItems.Add(new TJournalEntry(DB, Reader));
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        /// <summary>
        /// The index is not checked here; an index out of range throws from List&lt;T&gt;.
        /// </summary>
        public IJournalEntry this[int Index] { get { return FItems[Index]; } }
        public int GetCount() { return FItems.Count; }
        public IJournalEntry GetJournalEntry(int Index) { return FItems[Index]; }
    }
}
