using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    public partial class TAuditStepHandler
    {
        /// <summary>
        /// The assertion PostTypeItemRef of the post type of Post in year Year's post types; nil when the file has no
        /// such post type or assertion.
        /// </summary>
        public static TShortStrMd FindPostTypeItemModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TPostMd Post, string PostTypeItemRef, int Year)
        {
            TMd PostType = FindPostTypeModelFromRef(AppStorageUnit, Post.PostTypeRef, (TAuditListKind)Year);
            return PostType == null ? null : PostType.FindModel(PostTypeItemRef, false) as TShortStrMd;
        }
    }
}
