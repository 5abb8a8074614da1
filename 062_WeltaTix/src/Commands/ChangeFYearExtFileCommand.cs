using AuditStorageUnit;
using System.Windows;
using WeltaTix.Classes;
using WeltaTix.Dialogs.ChangeExtFileFyDlg;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Change the financial year of the selected attached file 
    /// </summary>
    public class ChangeFYearExtFileCommand : ExtFileBaseCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public ChangeFYearExtFileCommand(InfoViewModel model)
            : base(model)
        {
        }

        /// <summary>
        ///  Method to execute when called from command binding in XAML 
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{39A5EAFE-28B9-4F24-B8DE-1E38B4B2F08B}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> ChangeFYearExtFileCommand");
            Classes.LogFunctionCount.Add("{5B1085DA-1DB1-4400-9347-A2B83127EF6B}");

            if (Model.SelectedAttachedFile != null)
            {
                // Initialised because the dialog's out parameter must be assigned before it is
                // used.
                int nyttFYear = 0;
                int curFYear = Model.SelectedAttachedFile._AttachedFile.Year;
                // The dialog receives the current year and returns the chosen year through the out
                // parameter.
                Dialogs.ChangeExtFileFyDlg.ChangeExtFileFyDlg.Execute(App.auditApp.ActiveStorageUnit, curFYear, out nyttFYear);
                // The returned year is written to the wrapped _AttachedFile.
                Model.SelectedAttachedFile._AttachedFile.Year = nyttFYear;
            }
            Classes.Log.Msg("{2D148228-B7FB-48EF-98AE-ED0B86B25BAD}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "ChangeFYearExtFileCommand =>");
        }

        /// <summary>
        ///  Determines whether the command can be executed 
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override bool CanExecute(object parameter)
        {
            // Files marked as links are excluded, so only non-link attachments can have their
            // financial year changed.
            return base.CanExecute(parameter) &&
               Model.SelectedAttachedFile != null &&
               !Model.SelectedAttachedFile._AttachedFile.IsLink;
    }
    }
    
}
