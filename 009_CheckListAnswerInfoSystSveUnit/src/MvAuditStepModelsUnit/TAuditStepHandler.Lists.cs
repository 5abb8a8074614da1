using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    public partial class TAuditStepHandler
    {
        /// <summary>The year's post types ("audit-template/post-type-list"): one model a post type, its items the assertions.</summary>
        public const string cPostTypeList = "audit-template/post-type-list";

        /// <summary>The posts of the audit programme of the list kind (its year); nil when the file has none.</summary>
        public static TMd FindAuditPostList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TAuditListKind ListKind)
        {
            return FindAuditPostList(AppStorageUnit, (int)ListKind);
        }

        public static TMd FindAuditStepListModelUnderPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, TAuditListKind ListKind)
        {
            return FindAuditStepListModelUnderPost(AppStorageUnit, Post, (int)ListKind);
        }

        /// <summary>The post type PostTypeRef of the list kind's year; nil when the file has no such post type.</summary>
        public static TMd FindPostTypeModelFromRef(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PostTypeRef, TAuditListKind ListKind)
        {
            TMd List = FindPostTypeList(AppStorageUnit, (int)ListKind);
            return List == null ? null : List.FindModel(PostTypeRef, false);
        }
    }
}
