using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMLedgerEntryUnit
{
    /// <summary>The ledger entries a query selects, read when the list is made.</summary>
    [TUnitName("AMLedgerEntryUnit")]
    public class TLedgerEntryList : ILedgerEntryList
    {
        internal readonly List<ILedgerEntry> FItems = new List<ILedgerEntry>();

        /// <summary>An empty list.</summary>
        public TLedgerEntryList(IAccountsManager AAccountsManager) { }

        public TLedgerEntryList(IAccountsManager AAccountsManager, ILedgerEntryQuery AQuery, TAccountsDatabase DB)
        {
            List<object> Params = new List<object>();
            Read(DB, ((TLedgerEntryQuery)AQuery).GetSQL(Params), Params.ToArray());
        }

        /// <summary>The ledger entries of the journal's entries in the financial year.</summary>
        public TLedgerEntryList(IAccountsManager AAccountsManager, IJournal AJournal, int AFinancialYearUniqueId, TAccountsDatabase DB)
        {
            Read(DB, "SELECT LedgerEntries.* FROM (LedgerEntries INNER JOIN JournalEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId) INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId WHERE JournalEntries.JournalUniqueId = ? AND Periods.FinancialYearUniqueId = ? ORDER BY JournalEntries.UniqueId, LedgerEntries.OrderNumberWithinJournalEntry;", new object[] { AJournal.GetUniqueId(), AFinancialYearUniqueId });
        }

        /// <summary>
        /// The ledger entries the given SQL selects (the engine's ledger-entry templates). What the manager's
        /// JournalMetaModels list is to receive from the meta template's journal columns is not known: it is not filled.
        /// </summary>
        public TLedgerEntryList(IAccountsManager AAccountsManager, string ASQL, TAccountsDatabase DB, Borland.Vcl.TObjectList AJournalMetaModels)
        {
            Read(DB, ASQL, null);
        }

        void Read(TAccountsDatabase DB, string ASQL, object[] AParams)
        {
            DbDataReader Reader = DB.InitDataReader(ASQL, AParams);
            try
            {
                while (Reader.Read())
                    FItems.Add(new TLedgerEntry(DB, Reader, null));
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        public ILedgerEntry this[int Index] { get { return FItems[Index]; } }
        public int GetCount() { return FItems.Count; }
        public ILedgerEntry GetLedgerEntry(int Index) { return FItems[Index]; }
    }
}
