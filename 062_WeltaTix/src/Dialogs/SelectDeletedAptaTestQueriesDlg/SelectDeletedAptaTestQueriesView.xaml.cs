/*
 * Code-behind for the deleted test-query list. The button confirms the dialog by setting
 * DialogResult to true. Pressing Space toggles the checked state of the highlighted row. The key
 * is then marked handled so the list does not also act on it.
 */
using System.Windows;
using System.Windows.Input;

namespace WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg
{
    /// <summary>
    /// Interaction logic for SelectDeletedAptaTestQueriesView.xaml
    /// </summary>
    public partial class SelectDeletedAptaTestQueriesView : Window
    {
        public SelectDeletedAptaTestQueriesView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void list_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Space with no highlighted row does nothing and is passed on as usual.
                if (this.list.SelectedItem != null)
                {
                    (this.list.SelectedItem as SelectableTestQuestion).IsSelected = !(this.list.SelectedItem as SelectableTestQuestion).IsSelected;
                    e.Handled = true;
                }
            }
        }

        private void GridView_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
