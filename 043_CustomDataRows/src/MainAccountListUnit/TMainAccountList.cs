/*
 * Picks accounts from an accounts manager by an account id range. GetAccounts asks the manager for
 * its account list through a new query, then copies each account whose id lies within both bounds
 * into a fresh TList, keeping the manager's order. The caller owns the list that is returned.
 */
using AccountIntervalUnit;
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
                // TIntervalInfoList.Compare decides the range, so both bounds are inclusive. An
                // empty bound skips that side's test.
                if ((aFromAccountId == "" || TIntervalInfoList.Compare(Account.AccountId, aFromAccountId) >= 0) && (aToAccountId == "" || TIntervalInfoList.Compare(Account.AccountId, aToAccountId) <= 0))
                    Result.Add(Account);
            }
            return Result;
        }
    }
}
