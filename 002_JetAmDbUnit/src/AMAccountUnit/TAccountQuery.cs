using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMAccountUnit
{
    /// <summary>Which accounts a list holds (one by UniqueId or by account id, or every account), by account id.</summary>
    [TUnitName("AMAccountUnit")]
    public class TAccountQuery : IAccountQuery
    {
        internal int FAccountUniqueId = -1;
        internal string FAccountId = "";

        public TAccountQuery(AMConstantsUnit.TAMDbType ADbType) { }

        public void SetAccountUniqueId(int Value) { FAccountUniqueId = Value; }
        public void SetAccountId(string Value) { FAccountId = Value ?? ""; }

        /// <summary>Accounts are kept for all years (their balances per year): the year selects no fewer of them.</summary>
        public void SetFinancialYearUniqueId(int Value) { }
        public IFinancialYearList FinancialYearList { get; set; }
        public IPeriodList PeriodList { get; set; }

        public string GetSQL(List<object> AParams)
        {
            if (FAccountUniqueId != -1)
            {
                AParams.Add(FAccountUniqueId);
                return "SELECT * FROM Accounts WHERE UniqueId = ? ORDER BY AccountId";
            }
            if (FAccountId != "")
            {
                AParams.Add(FAccountId);
                return "SELECT * FROM Accounts WHERE AccountId = ? ORDER BY AccountId";
            }
            return "SELECT * FROM Accounts ORDER BY AccountId";
        }
    }
}
