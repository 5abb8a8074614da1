using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMAccountUnit
{
    /// <summary>
    /// Which accounts a list holds (one by UniqueId or by account id, or every account, or those of an interval of account
    /// ids from/up to, or of an account group: the ids that start with the group's id), by account id or by unique id,
    /// ascending or descending. An interval's sub-accounts (ids longer than its bounds that start within them) are in it
    /// unless excluded; then it holds the ids of its lower bound's length only.
    /// </summary>
    [TUnitName("AMAccountUnit")]
    public class TAccountQuery : IAccountQuery
    {
        internal int FAccountUniqueId = -1;
        internal string FAccountId = "";
        internal TAccountSortOrder FSortOrder = TAccountSortOrder.aoAccountIdAsc;
        internal TSortDirection FSortDirection = TSortDirection.sdAscending;
        internal string FAccountIdAsFrom = "";
        internal string FAccountIdUpTo = "";
        internal bool FIncludeSubAccountsInInterval = true;
        internal string FAccountGroupId = "";

        public TAccountQuery(AMConstantsUnit.TAMDbType ADbType) { }

        public void SetAccountUniqueId(int Value) { FAccountUniqueId = Value; }
        public void SetAccountId(string Value) { FAccountId = Value ?? ""; }

        /// <summary>Accounts are kept for all years (their balances per year): the year selects no fewer of them.</summary>
        public void SetFinancialYearUniqueId(int Value) { }
        public void SetSortOrder(TAccountSortOrder Value) { FSortOrder = Value; }
        public void SetSortDirection(TSortDirection Value) { FSortDirection = Value; }
        public void SetAccountIdAsFrom(string Value) { FAccountIdAsFrom = Value ?? ""; }
        public void SetAccountIdUpTo(string Value) { FAccountIdUpTo = Value ?? ""; }
        public void SetIncludeSubAccountsInInterval(bool Value) { FIncludeSubAccountsInInterval = Value; }
        public void SetAccountGroupId(string Value) { FAccountGroupId = Value ?? ""; }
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
            string Where = "";
            if (FAccountIdAsFrom != "")
            {
                Where += FIncludeSubAccountsInInterval ? " AND substr(AccountId, 1, ?) >= ?" : " AND length(AccountId) = ? AND AccountId >= ?";
                AParams.Add(FAccountIdAsFrom.Length);
                AParams.Add(FAccountIdAsFrom);
            }
            if (FAccountIdUpTo != "")
            {
                Where += FIncludeSubAccountsInInterval ? " AND substr(AccountId, 1, ?) <= ?" : " AND AccountId <= ?";
                if (FIncludeSubAccountsInInterval)
                    AParams.Add(FAccountIdUpTo.Length);
                AParams.Add(FAccountIdUpTo);
            }
            if (FAccountGroupId != "")
            {
                Where += " AND substr(AccountId, 1, ?) = ?";
                AParams.Add(FAccountGroupId.Length);
                AParams.Add(FAccountGroupId);
            }
            return "SELECT * FROM Accounts" + (Where == "" ? "" : " WHERE" + Where.Substring(4)) + OrderBy;
        }
    }
}
