using System.Windows;
using AuditAppUnit.Units;
using AuditStorageUnit;
using DataModelTypes;
using LogNetUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Show the import control view 
    /// </summary>
    class ShowImportControlViewCommand : BaseCommand
    {
        /// <summary>
        /// Set by Enqueue(string) and reset to empty at the end of Execute.
        /// </summary>
        string post = "";

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public ShowImportControlViewCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{C35406A5-52D8-40AC-AF80-7CE19E5DE04E}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> ShowImportControlViewCommand");
            Classes.LogFunctionCount.Add("{07594116-EC99-45FB-8893-EC27B131FECB}");
            // ForceActiveStorageUnit is used here, and its result is dereferenced without a null
            // check.
            AuditStorageUnit.TAuditStorageUnit auditStorageUnit = App.auditApp.ForceActiveStorageUnit;
            // The import control model is inserted into the audit manager first, so the view
            // manager has a model to show.
            IMEPModel model = auditStorageUnit.AuditManager.InsertImportControlModel();
            App.auditApp.MainForm.ViewManager.ShowView(model, null);
            post = "";

            Classes.Log.Msg("{B7D3D910-038F-4B9E-B09C-073E0695D46C}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "ShowImportControlViewCommand =>");
        }

        /// <summary>
        /// Stores the post before queuing, so the field is set by the time the base Enqueue runs.
        /// </summary>
        public void Enqueue(string Post)
        {
            post = Post;
            Enqueue();
        }

        /// <summary>
        /// Returns an empty string instead of null when there is no app or no active storage unit.
        /// </summary>
        public static string GetCurrentAuditPost()
        {

            if (App.auditApp != null && App.auditApp.ActiveStorageUnit != null)
                return App.auditApp.ActiveStorageUnit.LastVisitedPost;
            else
                return "";
        }

        public override bool CanExecute(object parameter)
        {
            // Requires an active view and the start page to be hidden.
            return ActiveView() != null && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ShowStartPage;
        }
    }
}
