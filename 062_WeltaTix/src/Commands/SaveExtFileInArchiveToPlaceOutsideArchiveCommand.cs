using LogNetUnit;
using CYVEVIAMessagesUnit;
using Microsoft.Win32;
using System.IO;
using WeltaTix.Classes;
using WeltaTix.ViewModel;
using WeltaTix.Properties;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Copies an external file, or a reference to one, from the archive to a place the user picks.
    /// The selected attachment of the shared InfoViewModel supplies the file, a save dialog
    /// supplies the target, and the copy comes from the external document's temporary file.
    /// </summary>
    public class SaveExtFileInArchiveToPlaceOutsideArchiveCommand : ExtFileBaseCommand
    {
        public SaveExtFileInArchiveToPlaceOutsideArchiveCommand(InfoViewModel model) : base(model) { }

        public override void Execute(object parameter)
        {
            // With no selection Execute ends without doing anything; CanExecute normally prevents
            // that case.
            if (this.Model.SelectedAttachedFile == null)
                return;

            // Only external files and external file references are handled; any other attachment
            // type leaves Execute without action.
            if (this.Model.SelectedAttachedFile._AttachedFile != null
                && (this.Model.SelectedAttachedFile._AttachedFile.IsExternalFile() || this.Model.SelectedAttachedFile._AttachedFile.IsExternalFileReference())
                )
            {
                // For a FilePath of "C:\docs\a.pdf" the dialog proposes "a.pdf". Its own overwrite
                // prompt is switched off, because the existing-file question is asked below.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    FileName = Path.GetFileName(this.Model.SelectedAttachedFile._AttachedFile.FilePath),
                    InitialDirectory = Path.GetFullPath(this.Model.SelectedAttachedFile._AttachedFile.FilePath),
                    OverwritePrompt = false,
                    CreatePrompt = false
                };

                // ShowDialog returns a nullable bool, so comparing with true treats both cancel
                // and null as no.
                if (saveFileDialog.ShowDialog() == true)
                {
                    // When the target does not exist, || short-circuits and the copy runs without
                    // asking; otherwise it runs only after the user confirms replacing the
                    // existing file.
                    if(!File.Exists(saveFileDialog.FileName)||
                    TMEPMessages.AskMsg(
                        229,
                     
                        string.Format("Filen \"{0}\" finns redan. Vill du ersätta den befintliga filen?", saveFileDialog.FileName),
                        messageBoxID: "") == TAskMsgResult.amrYes
                        )
                    {
                        // The overwrite flag is true, so the user's confirmation is the only guard
                        // against replacing an existing file.
                        File.Copy(this.Model.SelectedAttachedFile._AttachedFile.GetExternalDocument().TempFile, saveFileDialog.FileName, true);
                    }
                }

            }
        }

        public override bool CanExecute(object parameter)
        {
            return base.CanExecute(parameter)
                    && this.Model.SelectedAttachedFile != null;
        }
    }
}
