/*
 * Builds the whole list in the constructor from one query and keeps no open reader. The SQL and
 * its parameters come from TAccountQuery.GetSQL, and each row becomes a TAccount. GetAccountById
 * then searches these in-memory items.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMAccountUnit
{
    /// <summary>The accounts a query selects, read when the list is made.</summary>
    [TUnitName("AMAccountUnit")]
    public class TAccountList : IAccountList
    {
        internal readonly List<IAccount> FItems = new List<IAccount>();

        public TAccountList(IAccountsManager AAccountsManager, IAccountQuery AQuery, TAccountsDatabase DB)
        {
            List<object> Params = new List<object>();
            // GetSQL adds the parameters in the same order as its ? placeholders. The cast throws
            // for a query that is not a TAccountQuery.
            DbDataReader Reader = DB.InitDataReader(((TAccountQuery)AQuery).GetSQL(Params), Params.ToArray());
            try
            {
                while (Reader.Read())
                    FItems.Add(new TAccount(DB, AMBalanceUnit.TBalanceKind.bkNone, null, Reader));
            }
            finally
            {
                // Runs even when reading a row throws, so the reader is always closed.
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        public IAccount this[int Index] { get { return FItems[Index]; } }
        public IAccount GetAccount(int Index) { return FItems[Index]; }
        public int GetCount() { return FItems.Count; }

        /// <summary>The account with the account id, or null.</summary>
        public IAccount GetAccountById(string AAccountId)
        {
            // Linear search with ordinal, case-sensitive string equality; returns the first match.
            foreach (IAccount Account in FItems)
                if (Account.AccountId == AAccountId)
                    return Account;
            return null;
        }
    }
}
