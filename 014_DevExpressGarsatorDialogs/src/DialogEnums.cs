/*
 * Whether the open dialog picks files or folders, and which browser a new folder rename belongs
 * to.
 */
namespace DevExpress.Xpf.Dialogs
{
    public enum OpenFileDialogMode
    {
        Files = 0,
        Folders
    }

    internal enum NewFolderRenameContext
    {
        None,
        FolderBrowser,
        FileBrowser
    }
}
