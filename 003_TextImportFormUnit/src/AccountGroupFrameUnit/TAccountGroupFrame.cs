using System.Collections.Generic;
using System.Data.Common;
using AccountsDbUnit;
using Borland.Vcl;

namespace AccountGroupFrameUnit
{
    /// <summary>
    /// A frame listing the accounts of the accounts database ("account id  account name" a line, by account id): the
    /// internal accounts only when asked, and only the accounts that have ledger entries when asked.
    /// </summary>
    [Borland.Delphi.TUnitName("AccountGroupFrameUnit")]
    public class TAccountGroupFrame : TFrame
    {
        public TListBox AccountsListBox;

        public TAccountGroupFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            AccountsListBox = new TListBox(this);
            AccountsListBox.Parent = this;
            AccountsListBox.Align = TAlign.alClient;
        }

        /// <summary>Lists the accounts, read on the accounts database's thread.</summary>
        public void AddAccounts(AccountsManagerInterfaceUnit.IAccountsManager AccountsManager, bool IncludeInternalAccounts, bool OnlyAccountsWithLedgers)
        {
            TAddAccountsHelper Helper = new TAddAccountsHelper(this, IncludeInternalAccounts, OnlyAccountsWithLedgers);
            AccountsManager.ExecuteDelegate(new TCallDB(Helper.AddAccounts), null);
        }

        internal void AddAccounts_(TAccountsDatabase DB, bool IncludeInternalAccounts, bool OnlyAccountsWithLedgers)
        {
            List<string> Lines = new List<string>();
            DbDataReader Reader = DB.InitDataReader("SELECT AccountId, AccountName FROM Accounts WHERE (? OR Internal = 0) AND " +
                "(NOT ? OR EXISTS (SELECT 1 FROM LedgerEntries WHERE LedgerEntries.AccountUniqueId = Accounts.UniqueId)) ORDER BY AccountId",
                IncludeInternalAccounts, OnlyAccountsWithLedgers);
            try
            {
                while (Reader.Read())
                    Lines.Add(TAccountsDatabase.ReadString(Reader, "AccountId") + "  " + TAccountsDatabase.ReadString(Reader, "AccountName"));
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
            AccountsListBox.Items.Clear();
            foreach (string Line in Lines)
                AccountsListBox.Items.Add(Line);
        }
    }
}
