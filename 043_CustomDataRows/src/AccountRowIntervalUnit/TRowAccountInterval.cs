using System.Collections.Generic;
using AccountsManagerInterfaceUnit;
using Borland.Vcl;
using RowAccountUnit;

namespace AccountRowIntervalUnit
{
    /// <summary>
    /// One account interval of a data row ("1000-1999,3000"): its text and the row accounts it holds (the accounts of the
    /// row manager's account list that lie in it, less those moved to another row).
    /// </summary>
    [Borland.Delphi.TUnitName("AccountRowIntervalUnit")]
    public partial class TRowAccountInterval
    {
        internal string FInterval = "";
        internal readonly AccountIntervalUnit.TIntervalInfoList FInfoList = new AccountIntervalUnit.TIntervalInfoList(true);
        internal readonly TRowAccountList FRowAccountList;

        public TRowAccountInterval()
        {
            FRowAccountList = new TRowAccountList(this);
        }

        public string Interval
        {
            get { return FInterval; }
        }

        public TRowAccountList RowAccountList
        {
            get { return FRowAccountList; }
        }

        /// <summary>Takes the interval's text; false when it is no interval.</summary>
        public bool SetInterval(string aInterval)
        {
            if (!FInfoList.Parse(aInterval, false))
                return false;
            FInterval = aInterval;
            return true;
        }

        /// <summary>Adds the accounts of aAccountList that lie in the interval.</summary>
        public void AddAccounts(MainAccountListUnit.IMainAccountList aAccountList)
        {
            TList Accounts = aAccountList.GetAccounts("", "");
            try
            {
                for (int I = 0; I < Accounts.Count; I++)
                {
                    IAccount Account = (IAccount)Accounts.get_Items(I);
                    if (FInfoList.ContainsAccount(Account.AccountId, false) && !ContainsAccountId(Account.AccountId))
                        FRowAccountList.Add(new TRowAccount(Account.AccountId));
                }
            }
            finally
            {
                Accounts.Free();
            }
        }

        /// <summary>Whether the interval holds the account with the id aAccountId.</summary>
        public bool ContainsAccountId(string aAccountId)
        {
            return FRowAccountList.IndexOf(aAccountId) >= 0;
        }

        /// <summary>Adds to aList one TAccountProxy per row account the interval holds.</summary>
        public void GetAccounts(TObjectList aList)
        {
            for (int I = 0; I < FRowAccountList.Count; I++)
                aList.Add(new TAccountProxy(FRowAccountList[I], FRowAccountList));
        }
    }
}
