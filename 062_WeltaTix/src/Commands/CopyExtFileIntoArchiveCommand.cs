using AttachedFileExtenderUnit;
using AuditAppUnit.Units;
using AuditStorageUnit;
using MvModelUnit;
using MvUtilsUnit;
using OptionsUnit;
using System.Windows;
using NavigationViewInterface;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Open file dialog for attached files and add if ok 
    /// </summary>
    public class CopyExtFileIntoArchiveCommand : ExtFileBaseCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public CopyExtFileIntoArchiveCommand(WeltaTix.ViewModel.InfoViewModel model)
            : base(model)
        {
        }

        /// <summary>
        ///  Method to execute when called from command binding in XAML 
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            // The dialog starts in the attachment path from the options.
            fileDialog.InitialDirectory =  TOptions.GetInstance().GetAttachmentPath(true);
            // Multiselect is on, so the loop below runs once for each selected file.
            fileDialog.Multiselect = true;

            // ShowDialog returns a nullable bool. Value is false on cancel, and then no files are
            // processed.
            if (fileDialog.ShowDialog().Value)
            {
                // These are declared outside the loop, so the values one file's dialog returns
                // through ref become the starting values for the next file's dialog.
                string setDescriptionOfPath = "";
                bool copyOk = false;
                bool setAutoDelete = false;
                INavigationView defaultNavigationView = TNavigationViewServices.NavigationView;
                foreach (string filePath in fileDialog.FileNames)
                {
                    if (AttachExternalFileFormUnit.TAttachExternalFileForm.ShowDlg(filePath, ref setDescriptionOfPath, ref copyOk, ref setAutoDelete))
                    {
                        // If no navigation item is active, the file is skipped even though its
                        // dialog was confirmed.
                        if (defaultNavigationView.ActiveItem != null)
                        {
                            AttachedFileExtenderUnit.TAttachedFilesExtender attachedFilesExtender =
                                MvUtilsUnit.TMvUtil.GetOrCreateAttachedFilesExtender(defaultNavigationView.ActiveItem);
                            // copyOk takes priority over setAutoDelete. A file that is not copied
                            // is added as a reference with -1 when auto delete is set, otherwise
                            // with 0.
                            if (copyOk)
                                attachedFilesExtender.AddFile(filePath, setDescriptionOfPath, true);
                            else if (setAutoDelete)
                            {
                                attachedFilesExtender.AddFileReference(filePath, setDescriptionOfPath, -1);
                            }
                            else
                            {
                                attachedFilesExtender.AddFileReference(filePath, setDescriptionOfPath, 0);
                            }
                        }
                    } 
                }//foreach (string filePath in fileDialog.FileNames)
            }
        }
    }
    //public class CopyExtFileIntoArchiveCommand : ExtFileBaseCommand

}
