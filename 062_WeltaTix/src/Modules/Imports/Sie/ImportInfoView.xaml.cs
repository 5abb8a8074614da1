/*
 * The import-info window. Close ends the modal ShowDialog by setting DialogResult.
 */
using System.Windows;

namespace WeltaTix.Modules.Imports.Sie
{
    public partial class ImportInfoView : Window
    {
        public ImportInfoView()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
