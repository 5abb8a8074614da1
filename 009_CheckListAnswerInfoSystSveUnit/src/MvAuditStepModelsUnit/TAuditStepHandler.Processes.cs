using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    public partial class TAuditStepHandler
    {
        public const string cAuditProcessList = "audit-process-list";

        /// <summary>The audit step template of the current year ("audit-template"); nil when the file has none.</summary>
        public static TMd FindAuditStepTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(1) + "/audit-template");
        }

        /// <summary>The process of the routine Routine in year Year's audit step template; nil when it has none.</summary>
        public static TProcessMd FindAuditProcessModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Routine, int Year)
        {
            TMd List = AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(Year) + "/audit-template/" + cAuditProcessList);
            return List == null ? null : List.FindModel(Routine, false) as TProcessMd;
        }

        /// <summary>
        /// The assertions AccountClaimRefs (a comma list) of the post type PostTypeRef, as their short forms joined by
        /// ", " (an assertion the post type does not hold is left out).
        /// </summary>
        public static string GetPostTypeListText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PostTypeRef, string AccountClaimRefs)
        {
            TMd PostType = FindPostTypeModelFromRef(AppStorageUnit, PostTypeRef, TAuditListKind.alTemplateType);
            Borland.Vcl.TStringList Refs = new Borland.Vcl.TStringList();
            Refs.CommaText = AccountClaimRefs ?? "";
            string Result = "";
            for (int I = 0; PostType != null && I < Refs.Count; I++)
            {
                TShortStrMd Item = PostType.FindModel(Refs.get_Strings(I), false) as TShortStrMd;
                if (Item != null)
                    Result += (Result == "" ? "" : ", ") + Item.ShortValue;
            }
            return Result;
        }
    }
}
