/*
 * Code-behind for the account picker. It keeps each account's IsSelected in step with the list
 * view's selection and offers type-to-find. Typing a number sorts the view by account id. Typing
 * anything else sorts it by account name. Either way it then scrolls to and selects the first
 * account at or after the typed text. Clearing the box removes the custom sort. OK sets
 * DialogResult to true, which ends the modal ShowDialog.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WeltaTix.Dialogs.SelectAccountsDlg
{
    /// <summary>
    /// Interaction logic for SelectAccountsWindow.xaml
    /// </summary>
    public partial class SelectAccountsWindow : Window
    {
        public SelectAccountsWindow()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting IsSelected calls back into the view model, so every list selection change
            // rebuilds the chosen-accounts string.
            foreach (var selected in e.AddedItems)
                (selected as SelectableAccount).IsSelected = true;

            foreach (var unselected in e.RemovedItems)
                (unselected as SelectableAccount).IsSelected = false;
        }

        public class AccountSorter : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                // Compares ids as strings, not numbers, so "100" sorts before "20".
                return (((SelectableAccount)x).AccountId.CompareTo(((SelectableAccount)y).AccountId));
            }
        }

        public class AccountTextSorter : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                return string.Compare(((SelectableAccount)x).AccountName, ((SelectableAccount)y).AccountName, System.StringComparison.OrdinalIgnoreCase);
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ICollectionView view = CollectionViewSource.GetDefaultView(accountList.ItemsSource);

            ListCollectionView cv = view as ListCollectionView;

            // An empty box restores the view's original order, which is ascending unique id from
            // the query.
            if (string.IsNullOrEmpty(sortTextBox.Text))
            {
                cv.CustomSort = null;
            }
            else
            {
                // Only the text's parseability picks the sorter; the parsed number itself is not
                // used.
                if (long.TryParse(sortTextBox.Text, out long accountId))
                {
                    // Replaces the sorter only when the kind changes, so typing more digits does
                    // not re-sort the view on every keystroke.
                    if (cv.CustomSort == null || !(cv.CustomSort is AccountSorter))
                        cv.CustomSort = new AccountSorter();
                }
                else
                {
                    if (cv.CustomSort == null || !(cv.CustomSort is AccountTextSorter))
                        cv.CustomSort = new AccountTextSorter();
                }
                if (cv.CustomSort != null)
                {
                    // An empty view has no first item, so the search stops here.
                    if (!view.MoveCurrentToFirst())
                        return;
                    do
                    {
                        SelectableAccount acc = view.CurrentItem as SelectableAccount;
                        
                        if (cv.CustomSort is AccountSorter)
                        {
                            // Uses the same string comparison as AccountSorter, so the first hit
                            // in sorted order is the first id not below the typed text.
                            if (acc.AccountId.CompareTo(sortTextBox.Text) >= 0)
                            {
                                accountList.ScrollIntoView(view.CurrentItem);
                                accountList.SelectedItem = view.CurrentItem;
                                break;
                            }
                        }
                        else if (cv.CustomSort is AccountTextSorter)
                        {
                            // Case-insensitive ordinal comparison, matching AccountTextSorter, so
                            // typing "ca" stops at the first name at or after "ca" ignoring case.
                            if (string.Compare(acc.AccountName, sortTextBox.Text, System.StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                accountList.ScrollIntoView(view.CurrentItem);
                                accountList.SelectedItem = view.CurrentItem;
                                break;
                            }
                        }
                    }
                    while (view.MoveCurrentToNext());
                }
            }
        }
    }
}
