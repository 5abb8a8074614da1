/*
 * A modal dialog for editing one string. The text is exposed as the change-notifying EditText
 * property, and Save and Cancel commands set DialogResult to true or false and then close the
 * window. When the window loads, the text box gets focus with all its text selected, so typing
 * replaces it. The caller reads EditText after ShowDialog returns true.
 */
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using WeltaTix.Commands;

namespace WeltaTix.Dialogs.TextEditDlg
{

    public partial class EditTextDlgWindow : Window, INotifyPropertyChanged
    {
        private string _editText;
        private ICommand _saveCommand;
        private ICommand _cancelCommand;

        /// <summary>
        /// Both commands are built once per window here. Their property setters can swap them
        /// later, but those setters raise no change notification.
        /// </summary>
        public EditTextDlgWindow()
        {
            InitializeComponent();
            _saveCommand = new DelegateCommand(SaveCommandExecute);
            _cancelCommand = new DelegateCommand(CancelCommandExecute);
            
            
        }

        private void CancelCommandExecute()
        {
            // Assigning DialogResult is what makes ShowDialog return false to the caller. WPF
            // throws InvalidOperationException if the window was not opened with ShowDialog.
            DialogResult = false;
            Close();
        }

        private void SaveCommandExecute()
        {
            DialogResult = true;
            Close();
        }

        public string EditText
        {
            get { return _editText; }
            set
            {
                _editText = value;
                NotifyPropertyChanged("EditText");
            }
        }
        public ICommand SaveCommand
        {
            get { return _saveCommand; }
            set { _saveCommand = value; }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }

        /// <summary>
        /// Runs once the window is loaded, when the text box can take keyboard focus. Selecting all
        /// lets the first keystroke overwrite the old value.
        /// </summary>
        private void EditTextDlgWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            MainTextBox.Focus();
            MainTextBox.SelectAll();
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name when no argument is given.
        /// EditText passes its name explicitly instead.
        /// </summary>
        protected virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
