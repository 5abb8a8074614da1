/*
 * Shows a modal picker for the financial year of an external file and hands the chosen year back
 * to the caller. Execute builds a ChangeExtFileFyViewModel and places the window relative to the
 * mouse cursor. It preselects the caller's year through FinancialYearIndex and, on confirm, reads
 * the index back. The list's first entry is a year-independent choice, so list index and year
 * number differ by one in both directions. A cancelled dialog leaves the incoming year untouched.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Interop;
using AuditStorageUnit;
using BaseAppStorageUnit;
using WeltaTix.ViewModel;
using WeltaTix.Commands;
using System.Windows.Forms;
using System.Windows.Media.Media3D;

namespace WeltaTix.Dialogs.ChangeExtFileFyDlg
{
    public static class ChangeExtFileFyDlg
    {
        /// <summary>
        /// Reads the cursor position in screen coordinates from Windows Forms and converts it to a
        /// WPF point for placing the dialog.
        /// </summary>
        public static System.Windows.Point GetMousePositionWindowsForms()
        {
            System.Drawing.Point point = System.Windows.Forms.Control.MousePosition;
            return new System.Windows.Point(point.X, point.Y);
        }

        public static bool Execute(TBaseAppStorageUnit appStorageUnit, int afiscalyear_in, out int afiscalyear)
        {
            var dlg = new ChangeExtFileFyDlgWindow();
            dlg.DataContext = new ChangeExtFileFyViewModel(appStorageUnit);
            var position = GetMousePositionWindowsForms();
            // Opens the dialog 100 units left of and 250 units above the cursor, so it appears
            // near where the user clicked.
            dlg.Left = position.X - 100;
            dlg.Top = position.Y - 250;
            (dlg.DataContext as ChangeExtFileFyViewModel).FinancialYearIndex = afiscalyear_in + 1;
            var isSelected = dlg.ShowDialog();
            var result = isSelected.Value;


            // +1 for "All year" at index 0
            if (result)
            {
                // Undoes the +1 shift: picking list index 3 gives year 2, and picking the
                // year-independent entry at index 0 gives -1.
                afiscalyear = (dlg.DataContext as ChangeExtFileFyViewModel).FinancialYearIndex - 1;
            }
            else
            {
                // On cancel the caller gets back the year it passed in, so the out parameter is
                // assigned on both paths.
                afiscalyear = afiscalyear_in;
            }
            return isSelected.Value;
        }
    }



    /// <summary>
    /// Backs the picker with the list of year captions and the selected index, and exposes a close
    /// command that sets DialogResult.
    /// </summary>
    class ChangeExtFileFyViewModel : ViewModelBase
    {
        private readonly ObservableCollection<string> _financialYears;
        private readonly ICommand _closeCommand;
        private bool? _dialogResult;
        private int _financialYearIndex = -1;
        public ChangeExtFileFyViewModel(TBaseAppStorageUnit appStorageUnit)
        {
            // Index 0 is the year-independent entry, which is why Execute shifts indexes by one.
            _financialYears = new ObservableCollection<string>() { Properties.Resources.AuditDocumentListWindow_YearIndependent };

            // Financial years are fetched with 1-based numbers, so loop index i adds year i + 1 at
            // list position i + 1.
            for (int i = 0; i < CompDataUnit.TCompData.GetFinancialYearCount(appStorageUnit); i++)
                _financialYears.Add(CompDataUnit.TCompData.GetWholeFinancialYear(appStorageUnit, i + 1));

            // CanCloseForm always returns true, so the close command is always enabled.
            _closeCommand = new DelegateCommand(CloseForm, CanCloseForm);
        }

        public ICommand CloseCommand
        {
            get
            {
                return _closeCommand;
            }
        }

        public ObservableCollection<string> FinancialYears
        {
            get
            {
                return _financialYears;
            }
        }

        public int FinancialYearIndex
        {
            get
            {
                return this._financialYearIndex;
            }

            set
            {
                if (_financialYearIndex == value)
                    return;

                _financialYearIndex = value;
            }
        }

        public bool? DialogResult
        {
            get
            {
                return this._dialogResult;
            }

            set
            {
                // Raises the change notification only when the value actually changes.
                if (_dialogResult != value)
                {
                    _dialogResult = value;
                    this.NotifyPropertyChanged("DialogResult");
                }
            }
        }

        public void CloseForm()
        {
            this.DialogResult = true;
        }

        public bool CanCloseForm()
        {
            return true;
        }
    }
}
