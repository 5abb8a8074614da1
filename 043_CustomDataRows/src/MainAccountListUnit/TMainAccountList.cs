using AccountsManagerInterfaceUnit;
using Borland.Vcl;

namespace MainAccountListUnit
{
    /// <summary>The main account list over an accounts manager: its accounts, ordered as the manager lists them.</summary>
    [Borland.Delphi.TUnitName("MainAccountListUnit")]
    public class TMainAccountList : IMainAccountList
    {
        internal readonly IAccountsManager FAccountsManager;

        public TMainAccountList(IAccountsManager aAccountsManager)
        {
            FAccountsManager = aAccountsManager;
        }

        public TList GetAccounts(string aFromAccountId, string aToAccountId)
        {
            TList Result = new TList();
            IAccountList Accounts = FAccountsManager.GetAccountList(FAccountsManager.NewAccountQuery());
            for (int I = 0; I < Accounts.GetCount(); I++)
            {
                IAccount Account = Accounts.GetAccount(I);
                if ((aFromAccountId == "" || Compare(Account.AccountId, aFromAccountId) >= 0) && (aToAccountId == "" || Compare(Account.AccountId, aToAccountId) <= 0))
                    Result.Add(Account);
            }
            return Result;
        }

        /// <summary>Account ids compare as numbers where both are numbers, else as text (as the account intervals do).</summary>
        static int Compare(string A, string B)
        {
            long NA, NB;
            if (long.TryParse(A, out NA) && long.TryParse(B, out NB))
                return NA.CompareTo(NB);
            return string.CompareOrdinal(A, B);
        }
    }
}
