/*
 * Opens the account picker centred on the main window and, on confirm, merges the picked accounts
 * into the caller's list. The ref string changes only on confirm. When the existing list
 * normalises to empty, the new selection replaces it. Otherwise both are joined with ", " and
 * normalised together. Returns whether the user confirmed.
 */
using AccountIdExpressionUnit;
using AccountsManagerUnit;
using DataProviderInterfaceUnit;
using PelviZo;
using System.Windows;

namespace WeltaTix.Dialogs.SelectAccountsDlg
{
    public class SelectAccountsDlg
    {
        public static bool Execute(TMEPStorageUnit storageUnit, ref string accountsList)
        {
            var dlg = new SelectAccountsWindow
            {
                DataContext = new SelectAccountsViewModel(storageUnit, accountsList),
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };

            var isSelected = dlg.ShowDialog();
            // A null dialog result, as after closing without a decision, counts as not confirmed.
            var result = isSelected.HasValue && isSelected.Value;
            if (result)
            {
                string newAccountList = ((SelectAccountsViewModel)dlg.DataContext).GetSelectedAccounts();
                // An empty or blank incoming list would otherwise leave a leading ", " before the
                // new accounts, so that case takes only the new list.
                if (string.IsNullOrEmpty(SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit.MakeAccountIdListProper(accountsList)))
                    accountsList = SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit.MakeAccountIdListProper(newAccountList);
                else
                    accountsList = SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit.MakeAccountIdListProper(accountsList + ", " + newAccountList);
            }

            return result;
        }
    }
}
