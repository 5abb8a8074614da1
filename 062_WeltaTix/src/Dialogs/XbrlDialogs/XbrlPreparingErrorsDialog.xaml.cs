/*
 * Runs the filing preconditions and shows the error window only when they fail. Execute creates
 * both units, initialises the basic information for the company ID and passes the result to
 * PreCondition. If the error set formats as anything but "0", it shows a modal window and returns
 * false; otherwise it returns true. Both units go back through out parameters on either path.
 */
using BvBasicInformationUnit;
using BvExportXbrlUnit;
using CompDataUnit;
using JsonUnit;
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Dialogs.XbrlDialogs
{
    /// <summary>
    /// Interaction logic for XbrlPreparingErrorsDialog.xaml
    /// </summary>
    public partial class XbrlPreparingErrorsDialog : Window
    {
        public XbrlPreparingErrorsDialog()
        {
            InitializeComponent();
        }

        public static bool Execute(BaseAppStorageUnit.TBaseAppStorageUnit baseAppStorageUnit, out TBvBasicInformation bvBasicInformation, out TBvExportXbrl bvExportXbrl)
        {
            string companyIdNo = TCompData.GetCompanyIdNo(baseAppStorageUnit);
            bvBasicInformation = new TBvBasicInformation(baseAppStorageUnit);
            bvExportXbrl = new TBvExportXbrl(baseAppStorageUnit);

            bool retValue;
            IJsonObject masterUploadResponse = null;
            // Init must run before Initialized is read, because its response and the state it sets
            // both feed PreCondition.
            masterUploadResponse = bvBasicInformation.Init(bvExportXbrl, companyIdNo);
            bool initialized = bvBasicInformation.Initialized();

            TXbrlErrors errors = TBvExportXbrl.PreCondition(null, baseAppStorageUnit, initialized, masterUploadResponse);
            if (errors.ToString() != "0")
            {
                XbrlPreparingErrorsDialog dialog_ = new XbrlPreparingErrorsDialog { DataContext = new XbrlPreparingErrorsViewModel(baseAppStorageUnit, errors, bvBasicInformation, bvExportXbrl) };
                dialog_.Owner = App.Current.MainWindow;
                dialog_.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // Blocks until OK closes the window, so false is returned only after the user
                // dismisses the errors.
                dialog_.ShowDialog();
                retValue = false;
            }
            else
                retValue = true;
            return retValue;
        }

        private void OKbtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
