namespace MvUtilsUnit
{
    public partial class TMvUtil
    {
        /// <summary>
        /// Takes the archived file Document out of the document's archive (its external documents); the forms' attachments
        /// to it then find no file.
        /// </summary>
        public static void DeleteAttachedPhysicalFile(ExternalDocumentUnit.TExternalDocument Document, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            AuditStorageUnit.TAuditStorageUnit StorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            if (Document != null && StorageUnit != null)
                StorageUnit.ExternalDocumentManager.Delete(Document, true);
        }

        /// <summary>Takes every attachment (files, references, addresses) away from the tree item ItemMd.</summary>
        public static void DeleteAttachedLinks(MvModelUnit.TMd ItemMd)
        {
            AttachedFileExtenderUnit.TAttachedFilesExtender Extender = ItemMd == null ? null : GetAttachedFilesExtender(ItemMd);
            if (Extender != null)
                for (int I = Extender.Count - 1; I >= 0; I--)
                    Extender.Delete(I);
        }
    }
}
