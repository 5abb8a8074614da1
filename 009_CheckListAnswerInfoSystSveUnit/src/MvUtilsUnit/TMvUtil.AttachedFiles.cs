namespace MvUtilsUnit
{
    public partial class TMvUtil
    {
        /// <summary>The files attached to the navigation tree item's form.</summary>
        public static AttachedFileExtenderUnit.TAttachedFilesExtender GetAttachedFilesExtender(MvModelUnit.TMd ItemMd)
        {
            return AttachedFileExtenderUnit.TAttachedFilesExtender.GetExtender(ItemMd);
        }
    }
}
