using System.Windows;

namespace WeltaTix.Dialogs.ChangeExtFileFyDlg
{
    /// <summary>
    /// The window that picks an attached file's financial year (ChangeExtFileFyDlg.Execute shows it with its view model).
    /// </summary>
    public partial class ChangeExtFileFyDlgWindow : Window
    {
        public ChangeExtFileFyDlgWindow()
        {
            InitializeComponent();
        }
    }
}
