using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    public partial class TAuditStepHandler
    {
        /// <summary>
        /// A new financial year: the current year's audit steps are to be done again, so each step's "when" entries lose
        /// their status, its date and sign, and their note and work paper reference.
        /// </summary>
        public static void ConvertFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TMd Posts = FindAuditPostList(AppStorageUnit, TAuditListKind.alTemplateType);
            if (Posts == null)
                return;
            for (int I = 0; I < Posts.ModelCount(); I++)
            {
                TMd Steps = Posts.GetModel(I).FindModel(cAuditStepList, false);
                for (int J = 0; Steps != null && J < Steps.ModelCount(); J++)
                {
                    TStepMd Step = Steps.GetModel(J) as TStepMd;
                    for (int W = 0; Step != null && W < Step.WhenListCount(); W++)
                    {
                        TWhen When = Step[W];
                        When.Status = default(ReTypes.TWhenStatusSet);
                        When.StatusDate = 0;
                        When.StatusSign = "";
                        When.Note = "";
                        When.Referens = "";
                    }
                }
            }
        }
    }
}
