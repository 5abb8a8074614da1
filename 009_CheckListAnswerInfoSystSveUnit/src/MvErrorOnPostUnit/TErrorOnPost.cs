using MvModelUnit;

namespace MvErrorOnPostUnit
{
    /// <summary>The error registers of the audit programme's posts ("error-on-post" under each post: a row an error found).</summary>
    [Borland.Delphi.TUnitName("MvErrorOnPostUnit")]
    public class TErrorOnPost
    {
        /// <summary>Empties the error register of every post of the current year's audit programme.</summary>
        public static void ClearAllErrorNotationModels(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TMd Posts = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, MvAuditStepModelsUnit.TAuditListKind.alTemplateType);
            for (int I = 0; Posts != null && I < Posts.ModelCount(); I++)
            {
                TGridMd Errors = Posts.GetModel(I).FindModel(TTotalErrorOnPosts.cErrorOnPost, false) as TGridMd;
                while (Errors != null && Errors.RowCount() > 0)
                    Errors.DeleteRow(Errors.RowCount() - 1);
            }
        }

        /// <summary>A new financial year: the errors found belong to the year before, so this year's registers start empty.</summary>
        public static void YearConvertAllPosts(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            ClearAllErrorNotationModels(AppStorageUnit);
        }
    }
}
