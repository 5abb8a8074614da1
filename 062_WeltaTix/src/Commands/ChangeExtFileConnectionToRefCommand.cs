using AuditStorageUnit;
using ExternalDocRefFormUnit;
using System.Windows;
using WeltaTix.Classes;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Show the external document reference dialog for the selected attached file 
    /// </summary>
    public class ChangeExtFileConnectionToRefCommand : ExtFileBaseCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public ChangeExtFileConnectionToRefCommand(InfoViewModel model)
            : base(model)
        {
        }

        /// <summary>
        ///  Method to execute when called from command binding in XAML 
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            // With no selected attached file the dialog is not shown.
            if (Model.SelectedAttachedFile != null)
            {
                // The path starts empty. The description is prefilled from the selected file and
                // may be changed by the dialog through ref.
                string pathStr = "";
                string descStr = Model.SelectedAttachedFile.Description;
                if (TExternalDocumentReferenceForm.ShowDlg(ref pathStr, ref descStr))
                {
                }
            }
        }

        /// <summary>
        ///  Determines whether the command can be executed 
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override bool CanExecute(object parameter)
        {
            // Adds a selection requirement to the base condition.
            return base.CanExecute(parameter) &&
               Model.SelectedAttachedFile != null;
        }
    }   //public class ChangeExtFileConnectionToRefCommand : ExtFileBaseCommand

}
