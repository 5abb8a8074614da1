using System.Windows;

namespace WeltaTix.Dialogs.SelectWpModelsDlg
{
    /// <summary>
    /// Interaction logic for SelectWpModelsWindow.xaml
    /// </summary>
    public partial class SelectWpModelsWindow : Window
    {
        /// <summary>
        /// Window with a list and a default OK button; it holds no logic of its own.
        /// </summary>
        public SelectWpModelsWindow()
        {
            InitializeComponent();
        }
    }
}
