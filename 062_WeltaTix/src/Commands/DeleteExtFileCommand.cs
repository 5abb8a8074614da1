using AuditAppUnit.Units;
using AuditStorageUnit;
using NavigationViewInterface;
using System.IO;
using System.Windows;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Delete the selected attached file 
    /// </summary>
    public class DeleteExtFileCommand : ExtFileBaseCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public DeleteExtFileCommand(WeltaTix.ViewModel.InfoViewModel model)
            : base(model)
        {
        }

        /// <summary>
        ///  Method to execute when called from command binding in XAML 
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            if (Model.SelectedAttachedFile == null) 
                return;
            
            AuditStorageUnit.TAuditStorageUnit auditStorageUnit = App.auditApp.ActiveStorageUnit;
            // The question text depends on whether the storage unit's file is shared.
            string message =
                    (auditStorageUnit.AccessManager.FileShared()) ? Properties.Resources.InfoView_DeleteLinkQuestionFileSharde
                                                                    : Properties.Resources.InfoView_DeleteLinkQuestionNew;
            AttachedFileExtenderUnit.TAttachedFilesExtender attachedFilesExtender =
                MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(TNavigationViewServices.NavigationView.ActiveItem);

            MessageBoxResult messageBoxResult = MessageBoxResult.Cancel;
            // Only external file references get the Yes/No/Cancel question. Other attachments are
            // treated as if Yes had been answered.
            bool isReference = Model.SelectedAttachedFile._AttachedFile.IsExternalFileReference();
            if (isReference)
            {
                messageBoxResult = MessageBox.Show(message,
                                    Properties.Resources.InfoView_DeleteLinkQuestion_Caption,
                                    MessageBoxButton.YesNoCancel
                );
            }
            else
            {
                messageBoxResult = MessageBoxResult.Yes;
            }

            // For a reference, both Yes and No remove the attachment entry, and only Cancel
            // aborts.
            if ((isReference && (messageBoxResult != MessageBoxResult.Cancel)) || 
                (!isReference && messageBoxResult == MessageBoxResult.Yes))
            {
                // The path is read before the entry is removed, because the file name is still
                // needed afterwards.
                string fileName = Model.SelectedAttachedFile._AttachedFile.FilePath;
                // The view model entry and the extender entry are removed only when the file is
                // found in the extender, so the two lists stay in step.
                int index = attachedFilesExtender.IndexOf(Model.SelectedAttachedFile._AttachedFile);
                if (index >= 0)
                {
                    Model.AttachedFiles.Remove(Model.SelectedAttachedFile);
                    attachedFilesExtender.Delete(index);
                }

                // Only a Yes answer for a reference also deletes the file, by its name without the
                // path, through the audit document list.
                if (isReference && messageBoxResult == MessageBoxResult.Yes)
                {
                    var fi = new FileInfo(fileName);
                    Dialogs.AuditDocumentListDlg.AuditDocumentListDlg.DeleteFile(App.auditApp.ActiveStorageUnit, App.auditApp.ActiveStorageUnit.GetTreeModel(true), fi.Name);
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
    }   //public class DeleteExtFileCommand : ExtFileBaseCommand
    
}
