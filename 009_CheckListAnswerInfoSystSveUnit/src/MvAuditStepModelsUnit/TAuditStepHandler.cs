using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// Finds the audit programme of a financial year: "audit-template/audit-programme-list" under the year holds one model
    /// a post (its id the post), each with its "audit-step-list" of steps (TStepMd).
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public partial class TAuditStepHandler
    {
        public const string cAuditProgrammeList = "audit-template/audit-programme-list";
        public const string cAuditStepList = "audit-step-list";

        /// <summary>The posts of the audit programme of year Year (1 the current one); nil when the file has none.</summary>
        public static TMd FindAuditPostList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(Year) + "/" + cAuditProgrammeList);
        }

        /// <summary>The steps of post Post in the audit programme of year Year; nil when the programme has no such post.</summary>
        public static TMd FindAuditStepListModelUnderPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, int Year)
        {
            TMd PostList = FindAuditPostList(AppStorageUnit, Year);
            TMd PostMd = PostList == null ? null : PostList.FindModel(Post, false);
            return PostMd == null ? null : PostMd.FindModel(cAuditStepList, false);
        }
    }
}
