namespace MvUtilsUnit
{
    public partial class TMvUtil
    {
        /// <summary>The files attached to the navigation tree item's form; nil when none was ever attached to it.</summary>
        public static AttachedFileExtenderUnit.TAttachedFilesExtender GetAttachedFilesExtender(MvModelUnit.TMd ItemMd)
        {
            return AttachedFileExtenderUnit.TAttachedFilesExtender.GetExtender(ItemMd);
        }

        /// <summary>The files attached to the item's form, made (empty) when the form has none yet.</summary>
        public static AttachedFileExtenderUnit.TAttachedFilesExtender GetOrCreateAttachedFilesExtender(MvModelUnit.TMd ItemMd)
        {
            return AttachedFileExtenderUnit.TAttachedFilesExtender.GetOrCreateExtender(ItemMd);
        }
    }
}
