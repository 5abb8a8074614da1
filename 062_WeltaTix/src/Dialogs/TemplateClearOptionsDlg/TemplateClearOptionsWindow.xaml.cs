/*
 * Code-behind for a modal window that closes with a true result when its button handler runs.
 */
using Cyvevia.Utils;

using System.Windows;
using System.Windows.Controls;
using DocumentGeneratorModelUnit;

namespace WeltaTix.Dialogs.TemplateClearOptionsDlg
{
    /// <summary>
    /// Interaction logic for TemplateClearOptionsWindow.xaml
    /// </summary>
    public partial class TemplateClearOptionsWindow : Window
    {
        public TemplateClearOptionsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult on a window opened with ShowDialog closes it and makes ShowDialog
        /// return true.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
