/*
 * Shows the accounts of the model's document in a four-column list view, with each account's
 * opening and closing balance for the year at index 0. The constructor builds the columns,
 * SetModel stores the model, and ViewOpen rebuilds every row from the accounts manager, so
 * SetModel must come before ViewOpen. Nothing is written back: SaveDataToModel and ViewClose are
 * empty. Observers are kept in an interface list through AddObserver and RemoveObserver.
 */
using System.ComponentModel;
using AccountsManagerInterfaceUnit;
using AuditAppRes.Properties;
using Borland.Delphi;
using Borland.Vcl;
using DataModelTypes;

namespace AccountsBalancesViewUnit
{
    /// <summary>
    /// The view of the document's account balances (TAccountsBalancesModel; the audit manager's CreateView makes it): the
    /// accounts of the document's accounts database, one row each (account, name), with their opening and closing balances
    /// in the document's financial year (0 where the year holds no balance), read when the view opens.
    /// </summary>
    [TUnitName("AccountsBalancesViewUnit")]
    public class TAccountsBalancesView : TFrame, IMEPView
    {
        public TListView ListView;
        internal AccountsBalancesModelUnit.TAccountsBalancesModel FModel;
        internal IInterfaceList FViewObserverList;

        public TAccountsBalancesView(Component AOwner) : base(AOwner)
        {
            FViewObserverList = new TInterfaceList();
            // The column order here must match ViewOpen: the caption first, then name, opening and
            // closing as sub-items.
            ListView = new TListView(this);
            ListView.Parent = this;
            ListView.Align = TAlign.alClient;
            ListView.Columns.Add().Caption = Resources.PrintAccountsBalances_Account;
            ListView.Columns.Add().Caption = Resources.PrintAccountsBalances_Name;
            ListView.Columns.Add().Caption = Resources.PrintAccountsBalances_IncomingBalance;
            ListView.Columns.Add().Caption = Resources.PrintAccountsBalances_OutgoingBalance;
        }

        void IMEPView.SetModel(object aModel, object aOptions)
        {
            // A model of any other type makes this cast throw InvalidCastException.
            FModel = (AccountsBalancesModelUnit.TAccountsBalancesModel)aModel;
        }

        object IMEPView.GetModel()
        {
            return FModel;
        }

        object IMEPView.GetInstance()
        {
            return this;
        }

        public void FreeInterface(out object ObjectReference)
        {
            ObjectReference = this;
        }

        void IMEPView.Embed(TWinControl Container)
        {
            CYVEVIAViewUnit.TMEPView.Embed(this, Container);
        }

        void IMEPView.Disembed()
        {
            CYVEVIAViewUnit.TMEPView.Disembed(this);
        }

        /// <summary>Fills the rows from the accounts database of the model's document.</summary>
        void IMEPView.ViewOpen()
        {
            // Goes from the model's manager, cast to TAuditManager, to its storage unit's Owner,
            // which must be a TAuditStorageUnit, or the cast throws.
            AuditStorageUnit.TAuditStorageUnit Document = (AuditStorageUnit.TAuditStorageUnit)((AuditManagerUnit.TAuditManager)FModel.ModelManager).StorageUnit.Owner;
            IAccountsManager AccountsManager = Document.AccountsManager;
            // A year id of -1 means no year is found. Every balance then shows as 0, and
            // GetFinancialYearBalance is not called.
            int YearId = Document.GetFinancialYearUniqueId(0);
            IAccountList Accounts = AccountsManager.GetAccountList(AccountsManager.NewAccountQuery());
            // Clearing first keeps a second ViewOpen from adding the rows twice.
            ListView.Items.Clear();
            for (int I = 0; I < Accounts.GetCount(); I++)
            {
                IAccount Account = Accounts.GetAccount(I);
                IBalance Balance = YearId == -1 ? null : Account.GetFinancialYearBalance(YearId);
                TListItem Item = ListView.Items.Add();
                Item.Caption = Account.AccountId;
                Item.SubItems.Add(Account.GetAccountName());
                // The Delphi "%n" format adds thousands separators and, by default, two decimals.
                // For example, 1234.5 shows as "1,234.50" under a locale using comma and period.
                Item.SubItems.Add(Borland.Vcl.Units.SysUtils.Format("%n", new object[] { Balance == null ? (Currency)0 : Balance.GetOpening() }));
                Item.SubItems.Add(Borland.Vcl.Units.SysUtils.Format("%n", new object[] { Balance == null ? (Currency)0 : Balance.GetClosing() }));
            }
        }

        void IMEPView.ViewClose(TViewResult aViewResult)
        {
        }

        /// <summary>The view only shows the balances: nothing is written back.</summary>
        void IMEPView.SaveDataToModel()
        {
        }

        void IMEPView.AddObserver(IMEPViewObserver Observer)
        {
            FViewObserverList.Add(Observer);
        }

        void IMEPView.RemoveObserver(IMEPViewObserver Observer)
        {
            FViewObserverList.Remove(Observer);
        }
    }
}
