using System.Windows;
using System.Windows.Controls;
using AuditStorageUnit;
using PrintTreeUnit;

namespace WeltaTix.Dialogs.PrintDlg
{
    /// <summary>
    /// The print dialog: the document's print tree with a check box a printout, the printer, the saved selections, the page
    /// breaks and attachments, and print, preview and PDF export of what is checked (PrintDlgViewModel's commands).
    /// </summary>
    public partial class PrintDlgWindow : Window
    {
        internal PrintDlgWindow()
        {
            InitializeComponent();
        }

        /// <summary>Shows the print dialog of the document over its print tree (BuildPrtTree), modally above the main window.</summary>
        public static void Execute(TAuditStorageUnit auditStorageUnit)
        {
            TPrintTreeRoot tree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(auditStorageUnit);
            PrintDlgWindow dlg = new PrintDlgWindow
            {
                DataContext = new PrintDlgViewModel(auditStorageUnit, tree),
                Owner = Application.Current.MainWindow
            };
            dlg.ShowDialog();
        }

        PrintDlgViewModel ViewModel
        {
            get { return (PrintDlgViewModel)DataContext; }
        }

        // Selecting or unselecting the whole tree, or loading a saved selection, changes the print tree under the nodes
        // shown: the tree is shown again.
        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.SelectAllCommand.Execute(null);
            printTree.Items.Refresh();
        }

        private void UnselectAll_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.UnselectAllCommand.Execute(null);
            printTree.Items.Refresh();
        }

        private void Settings_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            printTree.Items.Refresh();
        }
    }
}
