using System.Data.Common;
using Borland.Vcl;

namespace TaStatementUnit
{
    /// <summary>A statement on accounts: its hits are the accounts of the accounts database that its account list holds.</summary>
    [Borland.Delphi.TUnitName("TaStatementUnit")]
    public class TAccountStatement
    {
        public AccountIdExpressionUnit.TAccountIdList Accounts { get; private set; } = new AccountIdExpressionUnit.TAccountIdList();

        /// <summary>
        /// A new list (the caller frees it) of the ids of the database's accounts in the statement's account list, run on the
        /// database's thread. The program data and the date flag are passed by the caller; the accounts need neither.
        /// </summary>
        public object CreateHitsList_(ITaNotifyApp AppData, AccountsDbUnit.TAccountsDatabase DB, bool DateExpressionDetermineSelection)
        {
            TStringList Result = new TStringList();
            DbDataReader Reader = DB.InitDataReader("SELECT AccountId FROM Accounts ORDER BY AccountId");
            try
            {
                while (Reader.Read())
                {
                    string AccountId = Reader.GetString(0);
                    if (SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit.IsAccountIdInList(AccountId, Accounts.AccountIds))
                        Result.Add(AccountId);
                }
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
            return Result;
        }
    }
}
