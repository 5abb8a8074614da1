using System;
using System.Windows;
using BaseAppStorageUnit;
using BvBasicInformationUnit;
using BvExportXbrlUnit;

namespace WeltaTix.Dialogs.XbrlDialogs
{
    /// <summary>
    /// The filing dialog of the audit report (XbrlDlgViewModel): the submitter verified with the company register, its
    /// agreement accepted, the signer chosen, the addresses to notify, and the upload, after which the receipt is shown.
    /// </summary>
    public partial class XbrlDlgWindow : Window
    {
        internal XbrlDlgWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Files the document's audit report: the preparing dialog lists what stops it (then nothing more), else the filing
        /// dialog is shown modally above the main window; it closes when the view model asks (after the upload, or cancelled).
        /// </summary>
        public static void Execute(TBaseAppStorageUnit baseAppStorageUnit)
        {
            TBvBasicInformation bvBasicInformation;
            TBvExportXbrl bvExportXbrl;
            if (!XbrlPreparingErrorsDialog.Execute(baseAppStorageUnit, out bvBasicInformation, out bvExportXbrl))
                return;
            XbrlDlgViewModel viewModel = new XbrlDlgViewModel(baseAppStorageUnit, bvBasicInformation, bvExportXbrl);
            XbrlDlgWindow dlg = new XbrlDlgWindow { DataContext = viewModel, Owner = Application.Current.MainWindow };
            EventHandler close = (sender, e) => dlg.Close();
            viewModel.CloseRequest += close;
            dlg.ShowDialog();
            viewModel.CloseRequest -= close;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            ((XbrlDlgViewModel)DataContext).CloseAndReturnValue(null);
        }
    }
}
