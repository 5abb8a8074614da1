/*
 * Runs the SQL that a TBalanceQuery builds and turns each Balances row into a TBalance when the
 * list is made. Lookups then scan that in-memory list and don't read the database again.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMBalanceUnit
{
    /// <summary>The year balances a query selects, read when the list is made.</summary>
    [TUnitName("AMBalanceUnit")]
    public class TBalanceList : IBalanceList
    {
        internal readonly List<TBalance> FItems = new List<TBalance>();

        /// <summary>An empty list (the cache fills it).</summary>
        internal TBalanceList() { }

        public TBalanceList(IBalanceQuery AQuery, TAccountsDatabase DB)
        {
            List<object> Params = new List<object>();
            // GetSQL adds one parameter per filter it writes. C# evaluates arguments left to
            // right, so Params is full before ToArray copies it.
            DbDataReader Reader = DB.InitDataReader(((TBalanceQuery)AQuery).GetSQL(Params), Params.ToArray());
            try
            {
                while (Reader.Read())
                    FItems.Add(new TBalance(Reader));
            }
            finally
            {
                // The finally block closes the reader even when a TBalance constructor throws
                // partway through the rows.
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        public IBalance this[int Index] { get { return FItems[Index]; } }
        public int GetCount() { return FItems.Count; }
        public IBalance GetBalance(int Index) { return FItems[Index]; }

        /// <summary>The account's balance in the year, or null.</summary>
        public IBalance GetFinancialYearBalance(int AAccountUniqueId, int AFinancialYearUniqueId)
        {
            // This is a linear scan that returns the first balance matching both ids. An empty
            // list, or one built for another account or year, gives null.
            foreach (TBalance Balance in FItems)
                if (Balance.FAccountUniqueId == AAccountUniqueId && Balance.FFinancialYearUniqueId == AFinancialYearUniqueId)
                    return Balance;
            return null;
        }
    }
}
