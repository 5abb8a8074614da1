/*
 * One account row in the picker. It carries the id, the name and the opening and closing balances
 * for one financial year, plus a checked flag that reports each change through a callback supplied
 * by the owner. The initial SelectState is stored, and two read-only flags freeze whether that
 * initial state was Selected or Removed.
 */
using AccountsManagerInterfaceUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.SelectAccountsDlg
{
    /// <summary>
    /// Parameterless callback a row uses to tell its owner that its checked state changed.
    /// </summary>
    public delegate void SelectionChanged();

    public class SelectableAccount : ViewModelBase
    {
        #region

        private SelectionChanged NotifySelectionChanged;

        private bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;

                    // The owner's callback runs before PropertyChanged, so the owner's recomputed
                    // text is already current when bindings react to IsSelected.
                    NotifySelectionChanged();

                    NotifyPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Fixed at construction from the initial state; later changes to SelectedState do not
        /// update it.
        /// </summary>
        public bool IsSelectedInQuery { get; private set; }

        public bool IsDeletedInQuery { get; private set; }

        private SelectState selectedState;
        public SelectState SelectedState
        {
            get => selectedState;
            set
            {
                if (selectedState != value)
                {
                    selectedState = value;
                    NotifyPropertyChanged("SelectedState");
                }
            }
        }

        public string AccountId { get; private set; }
        public string AccountName { get; private set; }
        public decimal Ub { get; private set; }
        public decimal Ib { get; private set; }

        #endregion

        #region Init

        /// <summary>
        /// The callback must be non-null, because the IsSelected setter invokes it without a check.
        /// </summary>
        public SelectableAccount(int financialYearUniqueId, IAccount account, SelectState selectedState, SelectionChanged notifySelectionChanged)
        {
            NotifySelectionChanged = notifySelectionChanged;

            AccountId = account.AccountId;
            AccountName = account.GetAccountName();

            IBalance balances = account.GetFinancialYearBalance(financialYearUniqueId);

            // Ub is the closing and Ib the opening balance of the given financial year, converted
            // to decimal.
            Ub = (decimal)balances.GetClosing();
            Ib = (decimal)balances.GetOpening();

            // Assigning the field directly avoids the callback while the owner is still filling
            // its account list.
            isSelected = false;

            this.selectedState = selectedState;
            IsSelectedInQuery = selectedState == SelectState.Selected;
            IsDeletedInQuery = selectedState == SelectState.Removed;
        }
        #endregion

    }
}
