/*
 * Reads every AccountingObjectBalances row in UniqueId order when the list is made. The query
 * argument does not narrow the rows.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMAccountingObjectBalanceUnit
{
    /// <summary>The accounting object balances a query selects, read when the list is made.</summary>
    [TUnitName("AMAccountingObjectBalanceUnit")]
    public class TAccountingObjectBalanceList : IAccountingObjectBalanceList
    {
        internal readonly List<TAccountingObjectBalance> FItems = new List<TAccountingObjectBalance>();

        public TAccountingObjectBalanceList(IAccountingObjectBalanceQuery AQuery, TAccountsDatabase DB)
        {
            DbDataReader Reader = DB.InitDataReader("SELECT * FROM AccountingObjectBalances ORDER BY UniqueId;");
            try
            {
                while (Reader.Read())
                    FItems.Add(new TAccountingObjectBalance(Reader));
            }
            finally
            {
                // Runs even if building a balance throws, so the reader is always closed.
                Reader.Close();
                Reader.Dispose();
            }
        }
    }
}
