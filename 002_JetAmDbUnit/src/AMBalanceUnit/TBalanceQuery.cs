/*
 * Builds a parameterised SELECT on Balances from the filters that are set. A filter left at -1
 * adds nothing. Each filter that is set adds one condition and one parameter, in the same order,
 * so the placeholders and values stay aligned.
 */
using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMBalanceUnit
{
    /// <summary>Which year balances a list holds: an account's and/or a year's or a period's year's (-1: any).</summary>
    [TUnitName("AMBalanceUnit")]
    public class TBalanceQuery : IBalanceQuery
    {
        public int AccountUniqueId { get; set; } = -1;
        public int FinancialYearUniqueId { get; set; } = -1;
        public int PeriodUniqueId { get; set; } = -1;
        public IPeriodList PeriodList { get; set; }

        public int GetFinancialYearUniqueId() { return FinancialYearUniqueId; }
        public void SetFinancialYearUniqueId(int Value) { FinancialYearUniqueId = Value; }
        public void SetAccountUniqueId(int Value) { AccountUniqueId = Value; }
        public void SetPeriodUniqueId(int Value) { PeriodUniqueId = Value; }

        public string GetSQL(List<object> AParams)
        {
            string Where = "";
            // Every condition starts with " AND", and Substring(4) later drops the first one. With
            // only account 7 set, the result is "SELECT * FROM Balances WHERE AccountUniqueId = ?
            // ORDER BY …" and the parameters are [7].
            if (AccountUniqueId != -1) { Where += " AND AccountUniqueId = ?"; AParams.Add(AccountUniqueId); }
            if (FinancialYearUniqueId != -1) { Where += " AND FinancialYearUniqueId = ?"; AParams.Add(FinancialYearUniqueId); }
            // A period selects by its year: the balances of whichever financial year holds that
            // period.
            if (PeriodUniqueId != -1) { Where += " AND FinancialYearUniqueId IN (SELECT FinancialYearUniqueId FROM Periods WHERE UniqueId = ?)"; AParams.Add(PeriodUniqueId); }
            // With no filter set, the whole table is read, ordered by year and then by account.
            return "SELECT * FROM Balances" + (Where == "" ? "" : " WHERE" + Where.Substring(4)) + " ORDER BY FinancialYearUniqueId, AccountUniqueId";
        }
    }
}
