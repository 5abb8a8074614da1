using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMAccountUnit
{
    /// <summary>
    /// Which accounts a list holds (one by UniqueId or by account id, or every account), by account id or by unique id,
    /// ascending or descending.
    /// </summary>
    [TUnitName("AMAccountUnit")]
    public class TAccountQuery : IAccountQuery
    {
        internal int FAccountUniqueId = -1;
        internal string FAccountId = "";
        internal TAccountSortOrder FSortOrder = TAccountSortOrder.aoAccountIdAsc;
        internal TSortDirection FSortDirection = TSortDirection.sdAscending;

        public TAccountQuery(AMConstantsUnit.TAMDbType ADbType) { }

        public void SetAccountUniqueId(int Value) { FAccountUniqueId = Value; }
        public void SetAccountId(string Value) { FAccountId = Value ?? ""; }

        /// <summary>Accounts are kept for all years (their balances per year): the year selects no fewer of them.</summary>
        public void SetFinancialYearUniqueId(int Value) { }
        public void SetSortOrder(TAccountSortOrder Value) { FSortOrder = Value; }
        public void SetSortDirection(TSortDirection Value) { FSortDirection = Value; }
        public IFinancialYearList FinancialYearList { get; set; }
        public IPeriodList PeriodList { get; set; }

        public string GetSQL(List<object> AParams)
        {
            string OrderBy = " ORDER BY " + (FSortOrder == TAccountSortOrder.soAccountUniqueId ? "UniqueId" : "AccountId") +
                (FSortDirection == TSortDirection.sdDescending ? " DESC" : "");
            if (FAccountUniqueId != -1)
            {
                AParams.Add(FAccountUniqueId);
                return "SELECT * FROM Accounts WHERE UniqueId = ?" + OrderBy;
            }
            if (FAccountId != "")
            {
                AParams.Add(FAccountId);
                return "SELECT * FROM Accounts WHERE AccountId = ?" + OrderBy;
            }
            return "SELECT * FROM Accounts" + OrderBy;
        }
    }
}
