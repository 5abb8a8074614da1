using CheckListEditorFormUnit;
using CyveviaSystemTypes;
using System;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Show the check list editor 
    /// </summary>
    class EditCheckListCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public EditCheckListCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            // Hidden from the UI, and CanExecute further limits it to one user name.
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            TCheckListEditorForm.ShowDlg();
        }

        public override bool CanExecute(object parameter)
        {
            // The user name comparison ignores case, so "master" also matches.
            return TMEPGlobal.UserName.Equals("MASTER", StringComparison.OrdinalIgnoreCase);
        }
    }
}
