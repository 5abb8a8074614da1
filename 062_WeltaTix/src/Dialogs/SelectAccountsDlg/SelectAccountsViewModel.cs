/*
 * Builds the account list shown by the picker and turns the user's checked accounts back into an
 * account-id list string. The constructor resolves the managers, finds the latest financial year
 * and parses the incoming list. InitAccounts then creates one SelectableAccount per account,
 * marking whether the incoming list named it singly or through an interval. Each account gets
 * SelectionChanged as a callback, so every check or uncheck rebuilds ChoosenAccounts through
 * GetSelectedAccounts. GetSelectedAccounts either lists ids one by one or collapses runs of
 * adjacent checked accounts into ranges, depending on UseIndividualAccounts.
 */
using AccountIdExpressionUnit;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using DataProviderInterfaceUnit;
using PelviZo;
using System;
using System.Collections.ObjectModel;
using System.Text;
using TaQueryManagerUnit;

namespace WeltaTix.Dialogs.SelectAccountsDlg
{
    public class SelectAccountsViewModel : ViewModel.ViewModelBase
    {
        #region Status

        private string choosenAccounts = "";
        public string ChoosenAccounts
        {
            get => choosenAccounts;
            set
            {
                if (choosenAccounts != value)
                {
                    choosenAccounts = value;
                    NotifyPropertyChanged("ChoosenAccounts");
                }
            }
        }

        public string DescriptionHTML { get; private set; }

        #endregion

        #region Init

        private PelviZo.TMEPStorageUnit storageUnit;
        private IAccountsManager am;
        private TTaQueryManager taManager;
        /// <summary>
        /// Unique id of the most recent financial year, or -1 when there is none; it drives both
        /// the account query and the balances shown.
        /// </summary>
        private int financialYearUniqueId;
        TAccountIdList idList;
        private ObservableCollection<SelectableAccount> selectedItems;
        /// <summary>
        /// Starts false, so the list is built as ranges until the user switches modes.
        /// </summary>
        bool useIndividualAccounts;

        public SelectAccountsViewModel(TMEPStorageUnit storageUnit, string accountsList)
        {
            SelectedItems = new ObservableCollection<SelectableAccount>();
            Accounts = new ObservableCollection<SelectableAccount>();
            this.storageUnit = storageUnit;
            am = storageUnit.InsertModelManager(typeof(TAccountsManager)) as IAccountsManager;
            taManager = storageUnit.InsertModelManager(typeof(TTaQueryManager)) as TTaQueryManager;
            IFinancialYearList fyList = am.GetLastXFinancialYearList(1);
            if (fyList.GetCount() > 0)
                financialYearUniqueId = am.GetLastXFinancialYearList(1).GetFinancialYear(0).GetUniqueId();
            else
                financialYearUniqueId = -1;


            idList = new TAccountIdList();
            idList.AccountIds = accountsList;
            useIndividualAccounts = false;

            // Needs taManager, so this must stay after the managers are resolved above.
            DescriptionHTML = UpdateDescriptionWithChartOfAccountText(Properties.Resources.SelectAccountsDlg_Description);

            InitAccounts();
        }

        #endregion

        #region Logic
        /// <summary>
        /// Replace text %COAT (Information regarding chart of account type) from description with 
        /// the text for the active chart of account type
        /// </summary>
        private string UpdateDescriptionWithChartOfAccountText(string description)
        {
            string COATInformation;
            if (taManager.OldChartOfAccountsTypeActive())
                COATInformation = Properties.Resources.SelectAccountsDlg_COAT_Old;
            else
                COATInformation = Properties.Resources.SelectAccountsDlg_COAT_New;

            // Replaces every occurrence of the %COAT marker with the text for the active chart of
            // accounts type.
            return description.Replace("%COAT", COATInformation);
        }

        private void InitAccounts()
        {
            // Accounts are ordered ascending by unique id; GetSelectedAccounts relies on this
            // order, because it forms ranges from neighbours in the list.
            IAccountQuery query = am.NewAccountQuery();
            query.SetFinancialYearUniqueId(financialYearUniqueId);
            query.SetSortDirection(TSortDirection.sdAscending);
            query.SetSortOrder(TAccountSortOrder.soAccountUniqueId);
            string intervalLists, singlesList;
            // Splits the incoming list so singly named accounts and interval members can be told
            // apart.
            SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit.SplitAccountIdListInTwoLists(idList.AccountIds, out intervalLists, out singlesList);
            IAccountList accountList = am.GetAccountList(query);
            for (int i = 0; i < accountList.GetCount(); i++)
            {
                bool partOfInterval = false;
                bool isFound = SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit.IsAccountIdInList(accountList.GetAccount(i).AccountId, singlesList);
                if (!isFound)
                    partOfInterval = SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit.IsAccountIdInList(accountList.GetAccount(i).AccountId, intervalLists);
                // A single listing wins over interval membership; the interval list is checked
                // only when the account was not found singly.
                SelectState state = isFound ? SelectState.Selected : partOfInterval ? SelectState.PartOfInterval : SelectState.NotSelected;
                
                Accounts.Add(new SelectableAccount(financialYearUniqueId, accountList.GetAccount(i), state, SelectionChanged));
            }
        }

        /// <summary>
        /// Flushes one pending run. A run of one account is written as just its id, a longer run as
        /// "start-end", and a ", " separator is added when text already exists. Nothing is written
        /// when no run is open or when in individual mode.
        /// </summary>
        private void SetRange(StringBuilder sb, bool prevSelected, string accRangeStart, string accRangeEnd)
        {
            if (prevSelected && !UseIndividualAccounts)
            {
                if (accRangeStart.Equals(accRangeEnd))
                    sb.Append(sb.Length > 0 ? ", " + accRangeStart : accRangeStart);
                else
                    sb.Append(sb.Length > 0 ? ", " + accRangeStart + "-" + accRangeEnd : accRangeStart + "-" + accRangeEnd);
            }
        }

        private void SelectionChanged()
        {
            ChoosenAccounts = GetSelectedAccounts();
        }

        /// <summary>
        /// Walks Accounts in list order. In range mode, with accounts 1910, 1920, 1930, 1940, 1950
        /// where all but 1940 are checked, the run 1910–1930 ends at the unchecked 1940 and gives
        /// "1910-1930". The final flush after the loop then adds ", 1950". In individual mode the
        /// same selection gives "1910, 1920, 1930, 1950".
        /// </summary>
        public string GetSelectedAccounts()
        {
            bool prevSelected = false;
            string startAccRange = "";
            string endAccRange = "";
            StringBuilder sb = new StringBuilder();
            foreach (SelectableAccount acc in Accounts)
            {
                if (acc.IsSelected)
                {
                    if (useIndividualAccounts)
                        sb.Append(sb.Length > 0 ? ", " + acc.AccountId : acc.AccountId);
                    else
                    {
                        if (!prevSelected)
                        {
                            prevSelected = true;
                            startAccRange = acc.AccountId;
                        }
                        endAccRange = acc.AccountId;
                    }
                }
                else
                {
                    SetRange(sb, prevSelected, startAccRange, endAccRange);
                    startAccRange = endAccRange = "";
                    prevSelected = false;
                }
            }
            // Closes a run that reaches the last account, which the unchecked branch inside the
            // loop never sees.
            SetRange(sb, prevSelected, startAccRange, endAccRange);
            return sb.ToString();
        }
        #endregion

        public ObservableCollection<SelectableAccount> SelectedItems
        {
            get => selectedItems;
            set
            {
                selectedItems = value;
            }
        }

        private void SearchForAccount()
        { }

        #region Properties
        
        public bool UseIndividualAccounts
        {
            get => useIndividualAccounts;
            set
            {
                if (useIndividualAccounts != value)
                {
                    useIndividualAccounts = value;
                    NotifyPropertyChanged("UseIndividualAccounts");
                    // Switching modes rebuilds the string at once, so the displayed list matches
                    // the new format.
                    ChoosenAccounts = GetSelectedAccounts();
                }
            }
        }

        public ObservableCollection<SelectableAccount> Accounts { get; private set; }
        #endregion
    }
}
