using AuditStorageUnit;
using ChangeExtFileDescriptionFormUnit;
using System.Windows;
using WeltaTix.Classes;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Change the description of the selected attached file 
    /// </summary>
    public class ChangeExtFileDescriptionCommand : ExtFileBaseCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public ChangeExtFileDescriptionCommand(InfoViewModel model)
            : base(model)
        {
        }

        /// <summary>
        ///  Method to execute when called from command binding in XAML 
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            if (Model.SelectedAttachedFile != null)
            {
                // The current value is read from the wrapped _AttachedFile and written back
                // through the view model's Description property.
                string descStr = Model.SelectedAttachedFile._AttachedFile.Description;
                // If the dialog returns false, the description is left unchanged.
                if (TChangeExtFileDescriptionForm.ShowDlg(ref descStr))
                {
                     Model.SelectedAttachedFile.Description = descStr;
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
    }   //public class ChangeExtFileDescriptionCommand : ExtFileBaseCommand

}
