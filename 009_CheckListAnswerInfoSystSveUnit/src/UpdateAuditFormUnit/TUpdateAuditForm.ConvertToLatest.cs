using MvAuditStepModelsUnit;

namespace UpdateAuditFormUnit
{
    public partial class TUpdateAuditForm
    {
        /// <summary>The audit step template version whose assertions PostTypeRefConvertVer100ToVer101 converts to.</summary>
        const string cAssertionVersion = "1.0.1";

        /// <summary>
        /// Brings the file's audit step template up to the loaded template before the steps are compared: a file of
        /// version 1.0.0 under a template of 1.0.1 or later gets the steps its profiles still match from the template,
        /// the twelve present assertions and the "when" entry of control tests, its steps', processes' and risks'
        /// assertions converted, its posts' assertions reset, and the version 1.0.1. A file that needs no conversion is
        /// left as it is.
        /// </summary>
        internal void ConvertToLatest(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            if (!ConversionRequired(oa.bxj, cAssertionVersion, ModelVersionArr, TemplateVersionArr))
                return;
            PrepareModelStepListsOnPosts(VersionArrayToString(oa.bxj, ModelVersionArr), TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1), AuditProgrammeListModel_LoadedTemplate);
            UpdatePostTypeList(AppStorageUnit);
            UpdateWhenlist(AppStorageUnit);
            ConvertAuditstepTemplate(AppStorageUnit);
            ConvertProcesses(AppStorageUnit);
            ConvertAllRisks(AppStorageUnit);
            ConvertAccountClaimListOnPost(AppStorageUnit);
            TAuditStepHandler.FindAuditStepTemplateFileVersionMd(AppStorageUnit).Value = cAssertionVersion;
        }
    }
}
