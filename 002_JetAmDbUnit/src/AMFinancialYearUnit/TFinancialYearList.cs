/*
 * Reads financial years from the SQL that a TFinancialYearQuery builds. When XFinancialYears is
 * nonzero, it keeps at most that many. Each row becomes a TFinancialYear holding DB. The other two
 * constructors leave the list empty.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMFinancialYearUnit
{
    /// <summary>The financial years a query selects, read when the list is made.</summary>
    [TUnitName("AMFinancialYearUnit")]
    public class TFinancialYearList : IFinancialYearList
    {
        internal readonly List<IFinancialYear> FItems = new List<IFinancialYear>();

        /// <summary>An empty list.</summary>
        public TFinancialYearList(IAccountsManager AAccountsManager) { }

        /// <summary>An empty list, for the accounts manager as its GetAccountsManager hands it.</summary>
        public TFinancialYearList(object AAccountsManager) : this((IAccountsManager)AAccountsManager) { }

        public TFinancialYearList(IFinancialYearQuery AQuery, TAccountsDatabase DB)
        {
            // The cast needs a TFinancialYearQuery; any other IFinancialYearQuery throws
            // InvalidCastException.
            TFinancialYearQuery Query = (TFinancialYearQuery)AQuery;
            List<object> Params = new List<object>();
            DbDataReader Reader = DB.InitDataReader(Query.GetSQL(Params), Params.ToArray());
            try
            {
                // With XFinancialYears 0, every row is kept. Otherwise the loop stops once that
                // many are held. For example, a limit of 3 on five rows keeps the first three in
                // the query's order, which is descending for the last X years unless a direction
                // is set.
                while (Reader.Read() && (Query.XFinancialYears == 0 || FItems.Count < Query.XFinancialYears))
                    FItems.Add(new TFinancialYear(DB, Reader));
            }
            finally
            {
                // The finally block closes the reader even if a row fails to convert.
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        public IFinancialYear this[int Index] { get { return FItems[Index]; } }
        public int GetCount() { return FItems.Count; }
        public IFinancialYear GetFinancialYear(int Index) { return FItems[Index]; }
    }
}
