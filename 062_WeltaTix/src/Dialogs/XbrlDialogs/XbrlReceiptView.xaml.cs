/*
 * A window that shows a submission receipt. Execute builds the window around a new
 * XbrlReceiptViewModel, centres it on the main window, shows it modally and returns true only when
 * ShowDialog returned true.
 */
using System.Windows;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.XbrlDialogs
{
    /// <summary>
    /// Interaction logic for XbrlReceiptView.xaml
    /// </summary>
    public partial class XbrlReceiptView : Window
    {
        public XbrlReceiptView()
        {
            InitializeComponent();
        }

        public static bool Execute(BaseAppStorageUnit.TBaseAppStorageUnit baseAppStorageUnit, XbrlDlgViewModel model)
        {
            var view = new XbrlReceiptView
            {
                DataContext = new XbrlReceiptViewModel(baseAppStorageUnit, model),
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            bool? result = view.ShowDialog();
            // A null result, meaning no DialogResult was set, counts as false.
            return result != null && (bool) result;
        }

        private void OKbtn_Click(object sender, RoutedEventArgs e)
        {
            // Closing here leaves DialogResult unset, so ShowDialog returns false.
            Close();
        }

    }
}
