using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    public partial class TAuditStepHandler
    {
        /// <summary>The year's "when" entries ("audit-template/when-list"): one model an entry, its value the entry's text.</summary>
        public const string cWhenList = "audit-template/when-list";

        /// <summary>The post Post of the audit programme of year Year; nil when the programme has no such post.</summary>
        public static TPostMd FindAuditPostModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, int Year)
        {
            TMd PostList = FindAuditPostList(AppStorageUnit, Year);
            return PostList == null ? null : PostList.FindModel(Post, false) as TPostMd;
        }

        /// <summary>The "when" entry WhenRef of year Year; nil when the year has no such entry.</summary>
        public static TShortStrMd FindWhenRef(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string WhenRef, int Year)
        {
            TMd WhenList = FindWhenList(AppStorageUnit, Year);
            return WhenList == null ? null : WhenList.FindModel(WhenRef, false) as TShortStrMd;
        }

        /// <summary>
        /// The assertions the step covers (its post types), as the short forms of the post's post type's assertions joined
        /// by ", " (a reference the post type does not hold is left out).
        /// </summary>
        public static string GetPostTypeListText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, TStepMd StepModel)
        {
            TPostMd PostMd = FindAuditPostModel(AppStorageUnit, Post, 1);
            return PostMd == null ? "" : GetPostTypeListText(AppStorageUnit, PostMd.PostTypeRef, StepModel.PostTypeRefs);
        }
    }
}
