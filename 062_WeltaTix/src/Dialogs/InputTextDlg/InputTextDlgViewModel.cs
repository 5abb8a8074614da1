/*
 * Holds the text-input dialog's state. Header and description are fixed at construction, while
 * Text starts from the default and notifies the view whenever it changes.
 */
using System.Windows;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.InputTextDlg
{
    internal class InputTextDlgViewModel : ViewModelBase
    {
        
        private string header;
        private string description;
        private string text;

        /// <summary>
        /// The default is assigned to the field directly without a notification, because the view
        /// model is built before it becomes the window's DataContext.
        /// </summary>
        public InputTextDlgViewModel(string header, string description, string defaultValue)
        {
            this.header = header;
            this.description = description;
            this.text = defaultValue;
        
        }

        public string Header
        {
            get { return this.header; }
        }

        public string Description
        {
            get { return this.description; }
        }

        public string Text
        {
            get { return this.text; }
            set 
            {
                text = value; 
                NotifyPropertyChanged("Text"); 
            }
        }
    }
}
