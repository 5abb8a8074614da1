using System;
using System.Collections.Generic;
using System.ComponentModel;
using AccountsManagerInterfaceUnit;
using Borland.Delphi;
using Borland.Vcl;

namespace AccountsManagerUIComponents
{
    /// <summary>
    /// The accounts of an accounts manager with their closing in one financial year, one row each in a list view (account id,
    /// name, amount), to pick accounts from. Balance and income accounts are shown as asked; accounts at zero are hidden when
    /// HideZeroAccounts is set. The selection holds only rows shown; with MultiSelect off it holds one row at most.
    /// </summary>
    [TUnitName("AccountsManagerUIComponents")]
    public class TAccountsListComponent : TCustomPanel
    {
        public TListView ListView;
        internal IAccountsManager FAccountsManager;
        internal int FFinancialYearUniqueId = -1;
        internal bool FShowBalanceAccounts = true;
        internal bool FShowIncomeAccounts = true;
        internal bool FHideZeroAccounts;
        internal bool FMultiSelect = true;
        internal TAdjustAccountValuesEvent FOnAdjustAccountValues;
        internal readonly List<string> FSelected = new List<string>();

        public TAccountsListComponent(Component AOwner) : base(AOwner)
        {
            BevelOuter = TBevelCut.bvNone;
            Caption = "";
            ListView = new TListView(this);
            ListView.Parent = this;
            ListView.Align = TAlign.alClient;
            ListView.Columns.Add().Caption = "Konto";
            ListView.Columns.Add().Caption = "Kontonavn";
            ListView.Columns.Add().Caption = "Saldo";
        }

        public IAccountsManager AccountsManager
        {
            get { return FAccountsManager; }
            set { FAccountsManager = value; Reload(); }
        }

        public int FinancialYearUniqueId
        {
            get { return FFinancialYearUniqueId; }
            set { FFinancialYearUniqueId = value; Reload(); }
        }

        public bool ShowBalanceAccounts
        {
            get { return FShowBalanceAccounts; }
            set { FShowBalanceAccounts = value; Reload(); }
        }

        public bool ShowIncomeAccounts
        {
            get { return FShowIncomeAccounts; }
            set { FShowIncomeAccounts = value; Reload(); }
        }

        public bool HideZeroAccounts
        {
            get { return FHideZeroAccounts; }
            set { FHideZeroAccounts = value; Reload(); }
        }

        public bool MultiSelect
        {
            get { return FMultiSelect; }
            set { FMultiSelect = value; KeepSelection(); }
        }

        public void set_OnAdjustAccountValues(TAdjustAccountValuesEvent Value)
        {
            FOnAdjustAccountValues = Value;
            Reload();
        }

        /// <summary>
        /// A new list of the selected account ids (the caller frees it). Setting it selects those of the ids that are shown
        /// (null selects none).
        /// </summary>
        public TStringList SelectedAccountIds
        {
            get
            {
                TStringList Result = new TStringList();
                foreach (string Id in FSelected)
                    Result.Add(Id);
                return Result;
            }
            set
            {
                FSelected.Clear();
                if (value != null)
                    for (int I = 0; I < value.Count; I++)
                        FSelected.Add(value.get_Strings(I));
                KeepSelection();
            }
        }

        /// <summary>
        /// Selects the shown accounts within Interval: parts separated by ',' or ';', each an account id or a range "from-to"
        /// (ids compared as numbers where both are numbers, else as text).
        /// </summary>
        public void SetSelectedAccountsWithInterval(string Interval)
        {
            FSelected.Clear();
            AccountIntervalUnit.TIntervalInfoList IntervalInfoList = new AccountIntervalUnit.TIntervalInfoList(true);
            if (IntervalInfoList.Parse(Interval ?? "", false))
                for (int I = 0; I < ListView.Items.Count; I++)
                {
                    string Id = ListView.Items[I].Caption;
                    if (IntervalInfoList.ContainsAccount(Id, true))
                        FSelected.Add(Id);
                }
            IntervalInfoList.Free();
            KeepSelection();
        }

        /// <summary>Fills the rows again from the accounts manager; the selection keeps the rows still shown.</summary>
        internal void Reload()
        {
            ListView.Items.Clear();
            if (FAccountsManager != null)
            {
                IAccountList Accounts = FAccountsManager.GetAccountList(FAccountsManager.NewAccountQuery());
                IBalanceList Balances = null;
                if (FFinancialYearUniqueId != -1)
                {
                    IBalanceQuery Query = FAccountsManager.NewBalanceQuery();
                    Query.SetFinancialYearUniqueId(FFinancialYearUniqueId);
                    Balances = FAccountsManager.GetBalanceList(Query);
                }
                for (int I = 0; I < Accounts.GetCount(); I++)
                {
                    IAccount Account = Accounts.GetAccount(I);
                    bool Income = Account.GetAccountType() == TAccountType.atIncomeStatement;
                    if (Income ? !FShowIncomeAccounts : !FShowBalanceAccounts)
                        continue;
                    IBalance Balance = Balances == null ? null : Balances.GetFinancialYearBalance(Account.GetUniqueId(), FFinancialYearUniqueId);
                    Currency Value = Balance == null ? (Currency)0 : Balance.GetClosing();
                    if (FOnAdjustAccountValues != null)
                        FOnAdjustAccountValues(this, Account, ref Value);
                    if (FHideZeroAccounts && (decimal)Value == 0)
                        continue;
                    TListItem Item = ListView.Items.Add();
                    Item.Caption = Account.AccountId;
                    Item.SubItems.Add(Account.GetAccountName());
                    Item.SubItems.Add(Borland.Vcl.Units.SysUtils.Format("%n", new object[] { Value }));
                }
            }
            KeepSelection();
        }

        void KeepSelection()
        {
            List<string> Shown = new List<string>();
            for (int I = 0; I < ListView.Items.Count; I++)
                Shown.Add(ListView.Items[I].Caption);
            FSelected.RemoveAll(Id => !Shown.Contains(Id));
            if (!FMultiSelect && FSelected.Count > 1)
                FSelected.RemoveRange(1, FSelected.Count - 1);
        }
    }
}
