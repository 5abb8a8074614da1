using System.IO;
using AttachedFileExtenderUnit;
using MvModelUnit;

namespace WeltaTix.Dialogs.AuditDocumentListDlg
{
    /// <summary>
    /// The audit's document list: the files the forms of the navigation tree refer to, kept in the folder attached files
    /// are taken from (OptionsUnit's attachment path) and known there by their names.
    /// </summary>
    public static class AuditDocumentListDlg
    {
        /// <summary>
        /// Deletes the document FileName (a name without folder) from the list: the file in the attachment folder, and the
        /// references to it that forms of the tree still hold.
        /// </summary>
        public static void DeleteFile(AuditStorageUnit.TAuditStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeModel, string FileName)
        {
            string FilePath = Path.Combine(OptionsUnit.TOptions.GetInstance().GetAttachmentPath(true), FileName);
            if (File.Exists(FilePath))
                File.Delete(FilePath);
            if (RemoveReferences(TreeModel, FileName))
                AppStorageUnit.StorageUnit.SetAnythingChanged(true);
        }

        static bool RemoveReferences(TMd Md, string FileName)
        {
            bool Result = false;
            TAttachedFilesExtender Extender = MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(Md);
            for (int I = Extender == null ? -1 : Extender.Count - 1; I >= 0; I--)
            {
                TAttachedFile File_ = Extender.get_Items(I);
                if (File_.IsExternalFileReference() && string.Equals(Path.GetFileName(File_.FilePath), FileName, System.StringComparison.OrdinalIgnoreCase))
                {
                    Extender.Delete(I);
                    Result = true;
                }
            }
            for (int I = 0; I < Md.ModelCount(); I++)
                Result = RemoveReferences(Md.GetModel(I), FileName) || Result;
            return Result;
        }
    }
}
