/*
 * Edits a signature string and a date-time taken from two model objects. The constructor copies
 * the model values into local properties, the dialog edits those copies, and only the OK command
 * writes them back, so Cancel leaves the models untouched. Both commands take the dialog window as
 * their parameter, set its DialogResult and close it.
 */
using System;
using System.Windows.Input;
using Borland.Delphi;
using MvModelUnit;
using WeltaTix.Commands;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.EditSignatureDlg.ViewModel
{
    public class EditSignatureDlgViewModel : ViewModelBase
    {
        #region fields

        private TStrMd _signatureMd;

        private TDateMd _dateMd;

        private string _signature;
        private DateTime _date;

        #endregion

        #region constructor

        public EditSignatureDlgViewModel(TStrMd signatureMd, TDateMd dateMd)
        {
            _signatureMd = signatureMd;

            _dateMd = dateMd;

            OkCommand = new DelegateCommand<System.Windows.Window>(new Action<System.Windows.Window>(OkCommandExecute),
                new Func<System.Windows.Window, bool>(OkCommandCanExecute));
            CancelCommand = new DelegateCommand<System.Windows.Window>(new Action<System.Windows.Window>(CancelCommandExecute),
                new Func<System.Windows.Window, bool>(CancelCommandCanExecute));

            Signature = _signatureMd.Value;
            // The DateTime is rebuilt from the TDateTime's parts down to whole seconds, so any
            // fraction of a second is lost on load.
            Date = new DateTime(dateMd.Value.Year(), dateMd.Value.Month(), dateMd.Value.Day(), dateMd.Value.Hour(), dateMd.Value.Minute(), dateMd.Value.Second());
        }

        #endregion

        #region public properties
        public string Signature
        {
            get { return this._signature; }
            set
            {
                // The signature is always stored upper-cased, for example "ab" becomes "AB". A
                // null value would throw here.
                this._signature = value.ToUpper();
                NotifyPropertyChanged("Signature"); 
            }
        }

        public DateTime Date
        {
            get { return this._date; }
            set
            {
                this._date = value;
                NotifyPropertyChanged("Date");
            }
        }

        public ICommand OkCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        #endregion

        #region private methods

        private bool CancelCommandCanExecute(System.Windows.Window window)
        {
            return true;
        }

        private void CancelCommandExecute(System.Windows.Window window)
        {
            window.DialogResult = false;
            window.Close();
        }

        /// <summary>
        /// OK stays disabled while the signature is null or empty.
        /// </summary>
        private bool OkCommandCanExecute(System.Windows.Window window)
        {
            return !string.IsNullOrEmpty(Signature);
        }

        /// <summary>
        /// This is the only place the edited values reach the models. The TDateTime is rebuilt from
        /// Date's parts, including milliseconds.
        /// </summary>
        private void OkCommandExecute(System.Windows.Window window)
        {
            window.DialogResult = true;
            _signatureMd.Value = Signature;
            _dateMd.Value = new TDateTime(Date.Year, Date.Month, Date.Day, Date.Hour, Date.Minute, Date.Second, Date.Millisecond);
            window.Close();
        }

        #endregion

        
    }
}
