/*
 * Code-behind for the text-input window. Its internal constructor restricts creation to this
 * assembly, such as through InputTextDialog.Execute.
 */
using System.Windows;

namespace WeltaTix.Dialogs.InputTextDlg
{
    /// <summary>
    /// Interaction logic for InputTextDlgWindow.xaml
    /// </summary>
    public partial class InputTextDlgWindow : Window
    {
        internal InputTextDlgWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A true DialogResult makes ShowDialog return true, which tells InputTextDialog to read
        /// back Text.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
