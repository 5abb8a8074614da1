/*
 * Code-behind for an import history view whose DataContext is expected to be an
 * ImportHistoryViewModel. Tree selection changes and delete clicks are passed on to that view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

using WeltaTix.Properties;
using ISieImportControlServiceUnit;

namespace WeltaTix.Modules.Imports.Sie
{
    public partial class ImportControlWithHistory : UserControl
    {
        public ImportControlWithHistory()
        {
            InitializeComponent();
        }

        private void TreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only ImportInfoViewModel nodes change the selection, so selecting any other node
            // type keeps the previous SelectedImportHistory.
            if (e.NewValue is ImportInfoViewModel)
                ((ImportHistoryViewModel)DataContext).SelectedImportHistory = e.NewValue as ImportInfoViewModel;
        }

        private void DeleteImportInfoViewModel_Click(object sender, MouseButtonEventArgs e)
        {
            // The clicked element's DataContext is the history item to delete. Nothing is removed
            // unless the user answers Yes in the confirmation dialog.
            var viewModel = (ImportInfoViewModel) ((FrameworkElement) sender).DataContext;
            var importHistoryViewModel = DataContext as ImportHistoryViewModel;
            var result = MessageBox.Show(WeltaTix.Properties.Resources.ImportControl_Dialog_ConfirmDeleteItem, WeltaTix.Properties.Resources.ImportControl_Dialog_Caption_ConfirmDeleteItem, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
                importHistoryViewModel.DeleteImportItem(viewModel);
        }
    }
}
