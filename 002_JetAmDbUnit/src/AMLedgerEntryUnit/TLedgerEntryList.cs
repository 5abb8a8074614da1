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
            DbDataReader Reader = DB.InitDataReader(((TLedgerEntryQuery)AQuery).GetSQL(Params), Params.ToArray());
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
